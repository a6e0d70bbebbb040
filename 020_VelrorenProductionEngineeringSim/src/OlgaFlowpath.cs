/*
 * Turns production-network objects (flowlines, well boreholes and separators) into an OLGA
 * flowpath made of parameters, geometry, branch, pipe sections, heat transfers and equipment, all
 * tied together by tags derived from one Tag string. The GenerateFrom overloads and GenerateNew
 * set that identity only while Pipes is empty and then build pipes, so calling GenerateFrom again
 * on a filled flowpath just appends more pipes under the first tag. The equipment methods run
 * afterwards, because they hand a section label or the whole Pipes list to the equipment
 * generators. Discretize comes last and rewrites each pipe's segment lengths. ConversionHelper's
 * DownholePipes and FlowlinesConverted counters are shared state that this code resets or
 * increments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using ALDEREL.Olga.PipeDiscretization;
using PipeDiscretization = ALDEREL.Olga.PipeDiscretization.PipeDiscretization;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using VelrorenEquipment = Velroren.Production.Engineering.Model.StandardDomain.Equipment;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// Encapsulates the "Flowpath" section specification of the OLGA model definition.
    /// </summary>
    public class OlgaFlowpath : NetworkEquipment
    {
        /// <summary>
        /// Initializes a new instance of the OlgaFlowpath class.
        /// </summary>
        public OlgaFlowpath()
        {
            // Every collection and sub-object is created here, so the generator methods can add to
            // them without creating them first.
            Branch = new OlgaBranch();
            Parameters = new OlgaFlowpathParameters();
            Pipes = new List<OlgaPipe>();
            Equipment = new List<ProcessEquipment>();
            Boundaries = new List<OlgaBoundaries>();
            Geometry = new OlgaFlowpathGeometry();
            HeatTransfers = new List<HeatTransfer>();
            InitConditions = new OlgaInitialConditions();
            HydrateCheck = new OlgaHydrateCheck();
            Pig = new OlgaPig();
            WaxDeposition = new OlgaWaxDeposition();
            OrderedIDList = new List<int>();
        }

        /// <summary>
        /// Gets or sets the parameters defined for the OLGA Flowpath.
        /// </summary>
        public OlgaFlowpathParameters Parameters { get; set; }

        /// <summary>
        /// Gets or sets the sections defined for the OLGA Flowpath.
        /// </summary>
        public List<OlgaPipe> Pipes { get; set; }

        /// <summary>
        /// Gets or sets the fixed equipment defined for the OLGA Flowpath.
        /// </summary>
        public List<ProcessEquipment> Equipment { get; set; }

        /// <summary>
        /// Gets or sets the boundaries defined for the OLGA Flowpath.
        /// </summary>
        public List<OlgaBoundaries> Boundaries { get; set; }

        /// <summary>
        /// Gets or sets the geometry defined for the OLGA Flowpath.
        /// </summary>
        public OlgaFlowpathGeometry Geometry { get; set; }

        /// <summary>
        /// Gets or sets the branch defined for the OLGA Flowpath.
        /// </summary>
        public OlgaBranch Branch { get; set; }

        /// <summary>
        /// Gets or sets the heat transfers defined for the OLGA Flowpath.
        /// </summary>
        public List<HeatTransfer> HeatTransfers { get; set; }

        /// <summary>
        /// Gets or sets the OLGA Initial Conditions
        /// </summary>
        public OlgaInitialConditions InitConditions { get; set; }

        /// <summary>
        /// Gets or sets the OLGA Hydrate Check.
        /// </summary>
        public OlgaHydrateCheck HydrateCheck { get; set; }

        /// <summary>
        /// Gets or sets the OLGA Pig.
        /// </summary>
        public OlgaPig Pig { get; set; }

        /// <summary>
        /// Gets or sets the OLGA Wax Deposition.
        /// </summary>
        public OlgaWaxDeposition WaxDeposition { get; set; }

        /// <summary>
        /// Gets or sets the ordered list of well profile nodes
        /// This list is used to order well flowpaths in the case file.
        /// </summary>
        public List<int> OrderedIDList { get; set; }

        /// <summary>
        /// Generates section of the OLGA model definition.
        /// </summary>
        /// <param name="flowline">The source Flowline object.</param>
        public void GenerateFrom(Flowline flowline, bool isProfileReversed)
        {
            UnitManager unitManager = UnitManager.Instance;
            // An empty Pipes list marks the first call. Only then are Tag, ID and the section
            // headers set. A later call for the same flowpath keeps the first flowline's identity
            // and only appends this flowline's pipes after the existing ones.
            if (Pipes.Count <= 0)
            {
                // A null name counts as empty, and trailing spaces are trimmed before conversion.
                // For example, a flowline named "Line A " gives Tag "FP_" plus ConvertToOlga("Line
                // A"). The same trimmed, converted name is reused for the parameters label,
                // geometry label and branch tag below.
                Tag = @"FP_" + ConversionHelper.ConvertToOlga((flowline.Name ?? string.Empty).TrimEnd(' '));
                Type = "FLOWPATH";

                // ID takes the flowline's Id, while AssociatedID takes the instance part of its
                // durable id.
                ID = flowline.Id;
                AssociatedID = flowline.DurableId.Instance;

                Parameters.Type = "PARAMETERS";

                Parameters.Label.Values.Add(ConversionHelper.ConvertToOlga((flowline.Name ?? string.Empty).TrimEnd(' ')));
                // With Tag "FP_X", this yields "FP_X.PARAMETERS.PIPELINE".
                Parameters.Tag = Tag + "." + Parameters.Type + ".PIPELINE";

                Geometry.Type = "GEOMETRY";
                Geometry.Label.Values.Clear();

                Geometry.Label.Values.Add("GEOM-" + ConversionHelper.ConvertToOlga((flowline.Name ?? string.Empty).TrimEnd(' ')));
                // The label becomes "GEOM-X" and the tag "FP_X.GEOMETRY.GEOM-X". The branch later
                // refers to this geometry through the same label.
                Geometry.Tag = Tag + "." + Geometry.Type + "." + Geometry.Label.Values[0];

                // Start coordinates are written only when the unsorted survey has points. The
                // first point's horizontal distance becomes XStart and its elevation YStart, both
                // converted to OLGA length units. They are formatted with the invariant culture so
                // the decimal separator is always a dot. With no survey points, XStart and YStart
                // are left untouched.
                if (flowline.GetDeviationSurvey(false, false).Count > 0)
                {
                    Geometry.XStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    Geometry.XStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    Geometry.XStart.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, flowline.GetDeviationSurvey(false, false).First().HorizontalDistance).ToString(CultureInfo.InvariantCulture));

                    Geometry.YStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    Geometry.YStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    Geometry.YStart.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, flowline.GetDeviationSurvey(false, false).First().Elevation).ToString(CultureInfo.InvariantCulture));
                }

                // GeneratePipes must run after Tag is assigned, because it passes Tag into every
                // OlgaPipe it creates.
                GeneratePipes(flowline, isProfileReversed);
                Branch.Type = "BRANCH";
                Branch.Tag = Tag + "." + Branch.Type + "." + ConversionHelper.ConvertToOlga((flowline.Name ?? string.Empty).TrimEnd(' '));

                // The branch points at its geometry through the geometry label, and it gets an
                // empty fluid entry.
                Branch.Geometry.Values.Add(Geometry.Label.Values[0]);
                Branch.Fluid.Values.Add(string.Empty);
                Logger.Write("Flowline " + flowline.Name + " converted", MessageType.mtInfo);
            }
            else
                GeneratePipes(flowline, isProfileReversed);
        }

        /// <summary>
        /// Generates all the Pipes in the OlgaFlowpath for the Flowline object
        /// as it is represented in the StandardDomain.
        /// </summary>
        /// <param name="flowline">The Flowline object.</param>
        private void GeneratePipes(Flowline flowline, bool isProfileReverse)
        {
            // HT exists only for risers and receives just the label of the very first pipe in the
            // flowpath. Every other kept pipe's label goes to h2.
            HeatTransfer HT = null;

            // Riser flowlines get two heat transfer entries, generated with the flag false and
            // then true. Other flowlines get only the second one.
            if (flowline.ShowAsRiser)
            {
                HT = new HeatTransfer();
                HT.GenerateFrom(flowline, false);
                HeatTransfers.Add(HT);
            }
    
            HeatTransfer h2 = new HeatTransfer();
            h2.GenerateFrom(flowline, true);
            HeatTransfers.Add(h2);

            // This list holds the profile as (horizontal distance, elevation) points in order.
            // Each consecutive pair later becomes one pipe.
            List<Tuple<double, double>> leafNodes = new List<Tuple<double, double>>();

            if (flowline.ShowAsRiser)
            {
                // Risers use the sorted survey. Non-risers use the raw survey in the else branch
                // below.
                var deviationSurveys = flowline.GetSortedDeviationSurvey(true);

                // With no survey points and no positive platform height, no pipes are built. The
                // heat transfer entries added above stay in HeatTransfers even so.
                if (deviationSurveys.Count == 0 && flowline.PlatformHeight <= 0) return;

                if (deviationSurveys.Count > 0)
                    foreach (DeviationSurvey deviationSurvey in deviationSurveys)
                    {
                        leafNodes.Add(new Tuple<double, double>(deviationSurvey.HorizontalDistance, deviationSurvey.Elevation));
                    }

                if (flowline.PlatformHeight > 0)
                {
                    // The profile counts as dropping when the last elevation is below the first.
                    // In that case a platform point at minus PlatformHeight is appended at the
                    // end. Otherwise a point at plus PlatformHeight is inserted at the start. For
                    // example, with survey (0,-300),(500,-100) and height 20, (0,20) is inserted
                    // first. With (0,-100),(500,-300), (500,-20) is appended.
                    bool droppingToSea = leafNodes.Count > 0 && leafNodes.Last().Item2 < leafNodes.First().Item2;
                    int platformPosition = droppingToSea ? -1 : 1;
                    int platformIndex = droppingToSea ? leafNodes.Count : 0;

                    // The platform point copies the x of the end point it sits next to, so the
                    // platform segment is vertical. With an empty survey the list ends up as the
                    // single point (0, PlatformHeight), and one point yields no pipe.
                    double lastX = leafNodes.Count == 0 ? 0 : (platformIndex > 0 ? leafNodes.Last().Item1 : leafNodes.First().Item1);
                    leafNodes.Insert(platformIndex, new Tuple<double, double>(lastX, flowline.PlatformHeight * platformPosition));
                }
            }
            else
                foreach (DeviationSurvey deviationSurvey in flowline.GetDeviationSurvey(false, false))
                {
                    leafNodes.Add(new Tuple<double, double>(deviationSurvey.HorizontalDistance, deviationSurvey.Elevation));
                }

            // i1 numbers the pipes of this call from 1. It grows only when a pipe is kept, so the
            // numbers have no gaps. It restarts at 1 on every call, even when Pipes already holds
            // pipes.
            int i1 = 1;
            bool pass = false;
            double prevX = double.NaN;
            double prevY = double.NaN;

            // Reverse the list if the profile is reverse
            foreach (var t in isProfileReverse ? leafNodes.Reverse<Tuple<double,double>>() : leafNodes)
            {
                // The first point only seeds the start coordinates. Each later point closes a pipe
                // from the previous kept point to itself.
                if (!pass)
                {
                    prevX = t.Item1;
                    prevY = t.Item2;
                    pass = true;
                }
                else
                {
                    OlgaPipe olgaPipe = new OlgaPipe();
                    olgaPipe.GenerateFrom(Tag, flowline, prevX, t.Item1, prevY, t.Item2, i1);

                    // A pipe is dropped if an equal one is already in Pipes, if it has no length,
                    // or if its length string is exactly "0". A dropped pipe does not move
                    // prevX/prevY, so the next pipe starts from the last kept point. For example,
                    // with points A, B, C where A to B has length "0", the next pipe spans A to C.
                    if (!Pipes.Contains(olgaPipe))
                        if (olgaPipe.Length.Values.Any() && olgaPipe.Length.Values[0] != "0")
                        {
                            Pipes.Add(olgaPipe);
                            if (olgaPipe.Label.Values.Any())
                            {
                                // Pipes.Count is 1 only right after the first pipe of the whole
                                // flowpath is added. On an appending call every label therefore
                                // goes to h2.
                                if (HT != null && Pipes.Count == 1)
                                    HT.Pipe.Values.Add(olgaPipe.Label.Values[0]);
                                else
                                    h2.Pipe.Values.Add(olgaPipe.Label.Values[0]);
                            }
                            prevX = t.Item1;
                            prevY = t.Item2;
                            i1++;
                        }
                }
            }

            // The whole Pipes list is reversed in place, including pipes appended by earlier
            // calls. The i1 numbers given to the pipes are not recomputed.
            if (flowline.IsFlipped)
                Pipes.Reverse();
        }

        /// <summary>
        /// Generates section of the OLGA model definition.
        /// </summary>
        /// <param name="well">The source WellHead object.</param>
        public void GenerateFrom(WellHead well, Borehole borehole, FlowPath wellFP, string fpName)
        {
            // The shared counter is reset to 1 on every call, including appending calls, and grows
            // by one for each kept pipe. After the call it is one more than the number of pipes
            // added here.
            ConversionHelper.DownholePipes = 1;
            OlgaPipe olgaPipe;

            UnitManager unitManager = UnitManager.Instance;

            string wellName = well.Name.TrimEnd(' ');

            if (Pipes.Count <= 0)
            {
                // The tag and parameters label combine the trimmed well name and the flowpath
                // name, for example "FP_" plus ConvertToOlga("W1_Main").
                string tempName = ConversionHelper.ConvertToOlga(wellName + "_" + fpName);
                Tag = @"FP_" + tempName;
                Type = "FLOWPATH";

                ID = borehole.Id;
                AssociatedID = borehole.DurableId.Instance;

                Parameters.Type = "PARAMETERS";

                Parameters.Label.Values.Add(tempName);
                Parameters.Tag = Tag + "." + Parameters.Type + ".PIPELINE";

                // maxDepth becomes the geometry's YStart, written negative below. It stays 0 when
                // the switch builds no pipes.
                double maxDepth = 0;

                // Create the heat reservoir
                HeatTransfer ht = new HeatTransfer();
                ht.GenerateFrom(well, borehole, fpName);
                HeatTransfers.Add(ht);

                // Create the downhole pipes.
                WellTrajectory wellTrajectory = borehole.Trajectory;
                // Only 2D/3D surveys and vertical deviation surveys produce pipes. Any other
                // survey type falls through with no pipes and maxDepth 0.
                switch (wellTrajectory.SurveyType)
                {
                    case DeviationSurveyType.TwoDimensional:
                    case DeviationSurveyType.ThreeDimensional:
                        // Build the well profile from the well trajectory.
                        List<TrajectoryMeasurement> wellProfileNodes = wellTrajectory.GetMeasurements();

                        if (wellProfileNodes != null)
                        {
                            TrajectoryMeasurement prevNode = null;
                            // Measurements are walked from the last one back to the first. The
                            // last one only seeds prevNode and sets maxDepth to its true vertical
                            // depth. Each pipe spans the previous kept node to the current one,
                            // and a pipe without length values does not advance prevNode.
                            foreach (TrajectoryMeasurement node in wellProfileNodes.Reverse<TrajectoryMeasurement>())
                            {
                                if (node == wellProfileNodes.Last())
                                {
                                    prevNode = node;
                                    maxDepth = node.TrueVerticalDepth;
                                }
                                else if (prevNode != null)
                                {
                                    // By default a pipe uses the innermost casing in the interval.
                                    // It switches to the first valid tubing string when that
                                    // string has a tubing section between the two depths. Only the
                                    // out parameter decides this; the method's return value is not
                                    // read.
                                    WellString innerWellbore = borehole.GetInnerMostCasingBetweenDepths(prevNode.MeasuredDepth, node.MeasuredDepth);
                                    WellString wellString = borehole.WellStrings.FirstOrDefault(x => x.IsValidTubing);

                                    WellString wellbore = innerWellbore;
                                    if (wellString != null)
                                    {
                                        TubingSection tubing;
                                        wellString.IsTubingSectionDefinedBetweenDepths(prevNode.MeasuredDepth, node.MeasuredDepth, out tubing);
                                        if (tubing != null)
                                        {
                                            wellbore = wellString;
                                        }
                                    }
                                    olgaPipe = new OlgaPipe();
                                    olgaPipe.GenerateFrom(Tag, wellbore, prevNode, node);

                                    if (olgaPipe.Length.Values.Any())
                                    {
                                        Pipes.Add(olgaPipe);
                                        prevNode = node;
                                        ConversionHelper.DownholePipes++;
                                    }
                                }
                            }
                        }

                        break;

                    case DeviationSurveyType.VerticalDeviation:
                        // The vertical case reads depths from the flowpath nodes instead of the
                        // trajectory. An empty node list leaves no pipes and maxDepth 0.
                        if (!wellFP.Any())
                            break;

                        // Pipes run from the first node's MD through the nodes in between,
                        // skipping the last node. A final pipe then runs from the last kept MD to
                        // the wellhead depth using the last node's string. For example, MDs 0,
                        // 500, 1200 give 0→500 and then 500→WellheadDepth. Here maxDepth is the
                        // largest MD seen (500), not a true vertical depth.
                        double oldMD = maxDepth = wellFP[0].MD;

                        for (int j = 1; j < wellFP.Count() - 1; j++)
                        {
                            FlowPathNode localNode = wellFP[j];
                            if (localNode.MD > maxDepth)
                                maxDepth = localNode.MD;

                            olgaPipe = new OlgaPipe();
                            olgaPipe.GenerateFrom(Tag, localNode.ParentString, oldMD, localNode.MD);

                            if (olgaPipe.Length.Values.Any())
                            {
                                Pipes.Add(olgaPipe);
                                oldMD = localNode.MD;
                                ConversionHelper.DownholePipes++;
                            }
                        }

                        olgaPipe = new OlgaPipe();
                        olgaPipe.GenerateFrom(Tag, wellFP[wellFP.Count() - 1].ParentString, oldMD, well.WellheadDepth);
                        if (olgaPipe.Length.Values.Count > 0)
                        {
                            Pipes.Add(olgaPipe);
                            ConversionHelper.DownholePipes++;
                        }

                        break;
                }

                // In the well case the geometry is set after the pipes, so maxDepth is already
                // known when YStart is written.
                Geometry.Type = "GEOMETRY";
                Geometry.Label.Values.Clear();

                Geometry.Label.Values.Add("GEOM-" + Parameters.Label.Values[0]);
                Geometry.Tag = Tag + "." + Geometry.Type + "." + Geometry.Label.Values[0];

                Geometry.XStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Geometry.XStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                // A well geometry carries no XStart; only YStart is given a value.
                Geometry.XStart = null;

                Geometry.YStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Geometry.YStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

                // The depth is converted to OLGA length units and prefixed with a minus sign. For
                // example, maxDepth 2500 with a unit factor of 1 gives "-2500".
                double v = unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, maxDepth);
                Geometry.YStart.Values.Add(@"-" + v.ToString(CultureInfo.InvariantCulture));

                Branch.Type = "BRANCH";
                // Unlike the tag, the branch tag is built from the borehole name, with a null name
                // treated as empty.
                Branch.Tag = Tag + "." + Branch.Type + "." + ConversionHelper.ConvertToOlga((borehole.Name ?? string.Empty).TrimEnd(' '));

                Branch.Geometry.Values.Add(Geometry.Label.Values[0]);
                Branch.Fluid.Values.Add(string.Empty);
                Logger.Write("Tubing " + borehole.Name + " converted", MessageType.mtInfo);
            }
            else
            {
                // An appending call ignores the survey type and always walks the trajectory from
                // the first measurement forward. It uses only the innermost casing, with no tubing
                // check.
                List<TrajectoryMeasurement> wellProfileNodes = borehole.Trajectory.GetMeasurements();
                if (wellProfileNodes != null)
                {
                    TrajectoryMeasurement prevNode = null;
                    foreach (TrajectoryMeasurement node in wellProfileNodes)
                    {
                        // The first measurement only seeds prevNode. As above, a dropped pipe
                        // leaves prevNode in place, so the next pipe covers the gap.
                        if (node == wellProfileNodes.First())
                            prevNode = node;
                        else if (prevNode != null)
                        {
                            olgaPipe = new OlgaPipe();
                            // Each pipe is generated from the innermost casing between the two
                            // nodes, the deeper node first as above; pipes without a length or
                            // with zero length are skipped.
                            olgaPipe.GenerateFrom(Tag, borehole.GetInnerMostCasingBetweenDepths(prevNode.MeasuredDepth, node.MeasuredDepth), node, prevNode);
                            if (olgaPipe.Length.Values.Any() && olgaPipe.Length.Values[0] != "0")
                            {
                                Pipes.Add(olgaPipe);
                                prevNode = node;
                                ConversionHelper.DownholePipes++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generates a new instance of the OlgaFlowpath class.
        /// </summary>
        internal void GenerateNew()
        {
            // Builds a flowpath tied to no domain object. It has no ID and a single pipe produced
            // by OlgaPipe.GenerateNew.
            UnitManager unitManager = UnitManager.Instance;

            // The shared counter is bumped before use, so Tag and label share the new value. For
            // example, if the counter was 2, the result is Tag "FP_Flowpath3", label "Flowpath3",
            // geometry "GEOM-Flowpath3" and branch tag "FP_Flowpath3.BRANCH.Flowpath3".
            ConversionHelper.FlowlinesConverted++;
            Tag = @"FP_Flowpath" + ConversionHelper.FlowlinesConverted;
            Type = "FLOWPATH";

            Parameters.Type = "PARAMETERS";

            Parameters.Label.Values.Add("Flowpath" + ConversionHelper.FlowlinesConverted);
            Parameters.Tag = Tag + "." + Parameters.Type + ".PIPELINE";

            Geometry.Type = "GEOMETRY";
            Geometry.Label.Values.Clear();

            Geometry.Label.Values.Add("GEOM-" + Parameters.Label.Values[0]);
            Geometry.Tag = Tag + "." + Geometry.Type + "." + Geometry.Label.Values[0];

            Geometry.XStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.XStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.XStart = null;

            Geometry.YStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.YStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            // Both start coordinates end up null, so this geometry has no start position.
            Geometry.YStart = null;

            OlgaPipe section = new OlgaPipe();
            section.GenerateNew(Tag);

            // The Contains check keeps an equal default section from being added twice when this
            // runs on a flowpath that already holds one.
            if (!Pipes.Contains(section))
                Pipes.Add(section);

            Branch.Type = "BRANCH";
            Branch.Tag = Tag + "." + Branch.Type + "." + Parameters.Label.Values[0];

            Branch.Geometry.Values.Add(Geometry.Label.Values[0]);
            Branch.Fluid.Values.Add(string.Empty);
            Logger.Write(Parameters.Label.Values[0] + " Added", MessageType.mtInfo);
        }

        /// <summary>
        /// Generates a new instance of the OlgaFlowpath class (discontinuous flowpath).
        /// </summary>
        public void GenerateNew(TwoPhaseSeparator separator)
        {
            UnitManager unitManager = UnitManager.Instance;

            // Same layout as the parameterless GenerateNew. The label comes from the separator
            // name alone; the counter appears only in Tag.
            ConversionHelper.FlowlinesConverted++;
            Tag = @"FP_Flowpath" + ConversionHelper.FlowlinesConverted;
            Type = "FLOWPATH";

            Parameters.Type = "PARAMETERS";

            Parameters.Label.Values.Add(ConversionHelper.ConvertToOlga(separator.Name) + "_Discontinuous_Flowpath");
            Parameters.Tag = Tag + "." + Parameters.Type + ".PIPELINE";

            Geometry.Type = "GEOMETRY";
            Geometry.Label.Values.Clear();

            Geometry.Label.Values.Add("GEOM-" + Parameters.Label.Values[0]);
            Geometry.Tag = Tag + "." + Geometry.Type + "." + Geometry.Label.Values[0];

            Geometry.XStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.XStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.XStart = null;

            Geometry.YStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.YStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.YStart = null;

            OlgaPipe section = new OlgaPipe();
            section.GenerateNew(Tag);

            if (!Pipes.Contains(section))
                Pipes.Add(section);

            Branch.Type = "BRANCH";
            Branch.Tag = Tag + "." + Branch.Type + "." + Parameters.Label.Values[0];

            Branch.Geometry.Values.Add(Geometry.Label.Values[0]);
            Branch.Fluid.Values.Add(string.Empty);
            Logger.Write(Parameters.Label.Values[0] + " Added", MessageType.mtInfo);
        }

        /// <summary>
        /// Generates a new instance of the OlgaFlowpath class (discontinuous flowpath).
        /// </summary>
        internal void GenerateNew(ThreePhaseSeparator separator)
        {
            UnitManager unitManager = UnitManager.Instance;

            ConversionHelper.FlowlinesConverted++;
            Tag = @"FP_Flowpath" + ConversionHelper.FlowlinesConverted;
            Type = "FLOWPATH";

            Parameters.Type = "PARAMETERS";

            // Here the counter is also appended to the label. For example, a separator converted
            // to "Sep1" with counter 4 gives "Sep1_Discontinuous_Flowpath_4", and the geometry
            // label becomes "GEOM-Sep1_Discontinuous_Flowpath_4".
            Parameters.Label.Values.Add(ConversionHelper.ConvertToOlga(separator.Name) + "_Discontinuous_Flowpath_" + ConversionHelper.FlowlinesConverted.ToString(CultureInfo.InvariantCulture));
            Parameters.Tag = Tag + "." + Parameters.Type + ".PIPELINE";

            Geometry.Type = "GEOMETRY";
            Geometry.Label.Values.Clear();

            Geometry.Label.Values.Add("GEOM-" + Parameters.Label.Values[0]);
            Geometry.Tag = Tag + "." + Geometry.Type + "." + Geometry.Label.Values[0];

            Geometry.XStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.XStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.XStart = null;

            Geometry.YStart.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.YStart.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Geometry.YStart = null;

            OlgaPipe section = new OlgaPipe();
            section.GenerateNew(Tag);

            if (!Pipes.Contains(section))
                Pipes.Add(section);

            Branch.Type = "BRANCH";
            Branch.Tag = Tag + "." + Branch.Type + "." + Parameters.Label.Values[0];

            Branch.Geometry.Values.Add(Geometry.Label.Values[0]);
            Branch.Fluid.Values.Add(string.Empty);
            Logger.Write(Parameters.Label.Values[0] + " Added", MessageType.mtInfo);
        }

        /// <summary>
        /// Adds an Equipment item to the current flowpath based on which pipeline section it belongs to.
        /// </summary>
        /// <param name="section">Pipe section.</param>
        /// <param name="equipment">Simulator Equipment object.</param>
        internal void AddEquipment(OlgaPipe section, VelrorenEquipment equipment, int sectionBound)
        {
            // The type tests run in order and the first match wins. Equipment matching none of
            // them is ignored with no log entry. Every branch reads section.Label.Values[0], so
            // the section must already have a label.
            if (equipment is Choke)
            {
                Choke choke = (equipment as Choke);

                OlgaValve valve = new OlgaValve();
                valve.GenerateFrom(choke, section.Label.Values[0], Tag, sectionBound);
                Equipment.Add(valve);

                Logger.Write(valve.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }
            else if (equipment is HeatExchanger)
            {
                OlgaHeatExchanger heatExchanger = new OlgaHeatExchanger();
                OlgaLoss pressureDrop = new OlgaLoss();                

                HeatExchanger p = (equipment as HeatExchanger);

                heatExchanger.GenerateFrom(p, section.Label.Values[0], Tag, sectionBound);
                // The heat exchanger's pressure loss is placed at sectionBound + 1. The
                // GenericEquipment branch below puts both its items at the same sectionBound.
                pressureDrop.GenerateFrom(p, section.Label.Values[0], Tag, sectionBound + 1);

                Equipment.Add(heatExchanger);
                Logger.Write(heatExchanger.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);

                Equipment.Add(pressureDrop);
                Logger.Write(pressureDrop.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }
            else if (equipment is GenericEquipment)
            {
                OlgaHeatExchanger heatExchanger = new OlgaHeatExchanger();
                OlgaLoss pressureDrop = new OlgaLoss();

                GenericEquipment p = (equipment as GenericEquipment);

                heatExchanger.GenerateFrom(p, section.Label.Values[0], Tag, sectionBound);
                pressureDrop.GenerateFrom(p, section.Label.Values[0], Tag, sectionBound);

                Equipment.Add(heatExchanger);
                Logger.Write(heatExchanger.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);

                Equipment.Add(pressureDrop);
                Logger.Write(pressureDrop.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }
            else if (equipment is Compressor)
            {
                Compressor c = (equipment as Compressor);
                OlgaCompressor ovCompressor = new OlgaCompressor();
                ovCompressor.GenerateFrom(c, section.Label.Values[0], Tag, sectionBound);
                Equipment.Add(ovCompressor);

                Logger.Write(ovCompressor.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }
            else if (equipment is Expander)
            {
                // An expander is represented only by a pressure loss item.
                OlgaLoss expander = new OlgaLoss();
                Expander c = (equipment as Expander);

                expander.GenerateFrom(c, section.Label.Values[0], Tag, sectionBound);
                Equipment.Add(expander);
                Logger.Write(expander.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }
            else if (equipment is GenericPump)
            {
                // A generic pump is represented as an OLGA centrifugal pump.
                OlgaCentrifugalPump pump = new OlgaCentrifugalPump();
                GenericPump cp = (equipment as GenericPump);

                pump.GenerateFrom(cp, section.Label.Values[0], Tag, sectionBound);
                Equipment.Add(pump);
                Logger.Write(pump.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }
            else if (equipment is Injector)
            {
                // Injectors, sources and sinks all become OlgaSource items, each through its own
                // GenerateFrom overload.
                OlgaSource source = new OlgaSource();
                Injector cp = (equipment as Injector);

                source.GenerateFrom(cp, section.Label.Values[0], Tag, sectionBound);
                Equipment.Add(source);
                Logger.Write(source.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }
            else if (equipment is Source)
            {
                OlgaSource source = new OlgaSource();
                Source cp = (equipment as Source);

                source.GenerateFrom(cp, section.Label.Values[0], Tag, sectionBound);
                Equipment.Add(source);
                Logger.Write(source.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }
            else if (equipment is Sink)
            {
                OlgaSource source = new OlgaSource();
                Sink cp = (equipment as Sink);

                source.GenerateFrom(cp, section.Label.Values[0], Tag, sectionBound);
                Equipment.Add(source);
                Logger.Write(source.Label.Values[0] + " added to " + section.Label.Values[0], MessageType.mtInfo);
            }    
        }

        /// <summary>
        /// Adds an Equipment item to the current flowpath based on its total depth.
        /// </summary>
        /// <param name="equipment">Simulator Equipment object.</param>
        internal void AddEquipmentToWellByPosition(VelrorenEquipment equipment, double totalDepth, bool isInjection, string wellName)
        {
            // Each generator receives the whole Pipes list together with the total depth, so the
            // well pipes must be built before equipment is placed by position.
            if (equipment is Perforation)
            {
                Well well = new Well();
                well.GenerateFrom(equipment as Perforation, Pipes, totalDepth, isInjection, wellName);
                Equipment.Add(well);
                Logger.Write("The Well \"" + well.Label.Values[0] + "\" has been added to the flowpath \"" + wellName + "\"", MessageType.mtInfo);
            }
            else if (equipment is Choke)
            {
                OlgaValve valve = new OlgaValve();
                valve.GenerateFrom(equipment as Choke, Pipes, totalDepth, isInjection, wellName);
                Equipment.Add(valve);
                Logger.Write("The Choke \"" + valve.Label.Values[0] + "\" has been added to the flowpath \"" + wellName + "\"", MessageType.mtInfo);
            }
            else if (equipment is SSSV)
            {
                OlgaValve valve = new OlgaValve();
                valve.GenerateFrom(equipment as SSSV, Pipes, totalDepth, isInjection, wellName);
                Equipment.Add(valve);
                Logger.Write("The SSSV \"" + valve.Label.Values[0] + "\" has been added to the flowpath \"" + wellName + "\"", MessageType.mtInfo);
            }
            else if (equipment is ESP)
            {
                OlgaESP esp = new OlgaESP();
                esp.GenerateFrom(equipment as ESP, Pipes, totalDepth, isInjection, wellName);
                Equipment.Add(esp);
                Logger.Write("The ESP \"" + esp.Label.Values[0] + "\" has been added to the flowpath \"" + wellName + "\"", MessageType.mtInfo);
            }
            else if (equipment is PCP)
            {
                OlgaESP esp = new OlgaESP();
                esp.GenerateFrom(equipment as PCP, Pipes, totalDepth, isInjection, wellName);
                Equipment.Add(esp);
                Logger.Write("The PCP \"" + esp.Label.Values[0] + "\" has been added to the flowpath \"" + wellName + "\"", MessageType.mtInfo);
            }
            else if (equipment is GasLiftInjection)
            {
                OlgaGasLiftInjection gasLiftInj = new OlgaGasLiftInjection();
                gasLiftInj.GenerateFrom(equipment as GasLiftInjection, Pipes, totalDepth, isInjection, wellName);
                Equipment.Add(gasLiftInj);
                Logger.Write("The Gas Lift Injection \"" + gasLiftInj.Label.Values[0] + "\" has been added to the flowpath \"" + wellName + "\"", MessageType.mtInfo);
            }
            else if (equipment is Packer || equipment is SlidingSleeve || equipment is TubingPlug)
            {
                // Not supported
            }
            else
            {
                // Packers, sliding sleeves and tubing plugs are skipped silently above. Only other
                // unmatched types reach this warning.
                Logger.Write("Unable to add equipment " + equipment.Name + " to the flowpath " + wellName + ". Not supported in OLGA", MessageType.mtWarning);
            }
        }

        /// <summary>
        /// Applies the discretization algorithm to the PIPES in the Olga Flowpath.
        /// </summary>
        public void Discretize()
        {
            // A flowpath without pipes is reported at info level and left unchanged.
            if (!Pipes.Any())
            {
                Logger.Write("Unable to discretize flowline " + Label.Values[0] + ". No pipe segments found.", MessageType.mtInfo);
                return;
            }

            UnitManager unitManager = UnitManager.Instance;

            // The maximum segment length is 100 converted with ConvertTo into OLGA length units.
            double maxSegmentLength = unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, 100);

            // One PipeDef is built per pipe that has a Length, in Pipes order. Its length is
            // parsed from the first value with the invariant culture, to match how lengths are
            // formatted elsewhere in this file.
            vector<PipeDef> defs = new vector<PipeDef>();
            foreach (OlgaPipe section in Pipes)
            {
                if (section.Length != null)
                    defs.push_back(new PipeDef(double.Parse(section.Length.Values[0], CultureInfo.InvariantCulture), 2, maxSegmentLength));
            }

            // After this call, each def's SectionLengths is read as the segment lengths for the
            // pipe at the same index.
            PipeDiscretization.Discretize(defs, 2, maxSegmentLength, 1000);

            for (int i = 0; i < Pipes.Count(); i++)
            {
                OlgaPipe section = Pipes[i];
                PipeDef def = defs[i];

                if (section != null && def != null)
                {
                    // Old segment values are cleared first, so running Discretize again replaces
                    // them instead of appending.
                    section.LSegment.Values.Clear();

                    section.LSegment.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    section.LSegment.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

                    for (int j = 0; j < def.SectionLengths.Count; j++)
                    {
                        // Only positive lengths that are neither NaN nor almost zero are kept.
                        // NSegment is set to the count kept. For example, SectionLengths [50, 0,
                        // 50] gives LSegment ["50","50"] and NSegment "2". NSegment.Values must
                        // already hold an element, because it is assigned by index.
                        if (def.SectionLengths[j] > 0 && !DataHelper.IsNaNOrAlmostZero(def.SectionLengths[j]))
                        {
                            section.LSegment.Values.Add(def.SectionLengths[j].ToString(CultureInfo.InvariantCulture));
                        }
                    }
                    section.NSegment.Values[0] = section.LSegment.Values.Count.ToString(CultureInfo.InvariantCulture);
                }
            }
        }
    }
}

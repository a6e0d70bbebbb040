/*
 * Builds a PIPE keyword from one of four sources: a tubing section, two well-string depths, two
 * trajectory points, or two flowline survey points. Each GenerateFrom overload works out one
 * length and one elevation difference. It passes every length-type quantity through
 * UnitManager.Instance.OlgaUnits and appends the result as an invariant-culture string to the
 * matching OlgaVariable, with Unit and DefaultUnit set to the OlgaUnits length unit. Each
 * generator sets NSegment to 2 and builds Tag from parentTag, "PIPE" and a name. All but
 * GenerateNew add a Wall reference when the section's U value is calculated. Discretize reads
 * NSegment and Length as a generator left them, so it runs after one.
 */
using System;
using System.Linq;
using System.Globalization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Ocean.Units;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// One pipe keyword whose variables are created empty and then filled by a single GenerateFrom
    /// overload or GenerateNew. Each call appends to Values rather than replacing them.
    /// </summary>
    public class OlgaPipe : OlgaKeyword
    {
        /// <summary>
        /// All eight variables are created empty here, so the generators and Discretize can append
        /// to their Values directly.
        /// </summary>
        public OlgaPipe()
        {
            this.Diameter = new OlgaVariable("DIAMETER");
            this.Elevation = new OlgaVariable("ELEVATION");
            this.Length = new OlgaVariable("LENGTH");
            this.LSegment = new OlgaVariable("LSEGMENT");
            this.NSegment = new OlgaVariable("NSEGMENT");
            this.Wall = new OlgaVariable("WALL");
            this.Roughness = new OlgaVariable("ROUGHNESS");
            this.Label = new OlgaVariable("LABEL");
        }

        /// <summary>
        /// Set only by the two flowline overloads, from flowline.Id; the other generators leave it
        /// at 0.
        /// </summary>
        public int FlowlineID { get; set; }

        public OlgaVariable Label { get; set; }
        public OlgaVariable Roughness { get; set; }
        public OlgaVariable Wall { get; set; }
        public OlgaVariable NSegment { get; set; }
        /// <summary>
        /// LSegment stays empty after every generator and is filled only by Discretize.
        /// </summary>
        public OlgaVariable LSegment { get; set; }
        public OlgaVariable Length { get; set; }
        public OlgaVariable Elevation { get; set; }
        public OlgaVariable Diameter { get; set; }

        /// <summary>
        /// Raises the segment count to minNSegments with equal LSegment entries. Nothing changes if
        /// NSegment is null, if the current count is already at least minNSegments, or if the
        /// per-segment share is not a usable positive number. Example: a pipe with NSegment "2" and
        /// Length "60" becomes, after Discretize(3), three LSegment entries of "20" and NSegment
        /// "3".
        /// </summary>
        internal void Discretize(int minNSegments)
        {
            // Only the first NSegment and Length entries are read, so both must already hold a
            // value; Convert.ToInt32 parses the stored count string.
            if (NSegment != null && minNSegments > Convert.ToInt32(NSegment.Values[0]))
            {
                // Each segment gets an equal share of the pipe length:
                // length 105 with 4 segments gives 26.25 each, 105 in total.
                double sValue = double.Parse(Length.Values[0], CultureInfo.InvariantCulture) / minNSegments;
                // A zero, negative, NaN or near-zero share leaves the pipe's previous segmentation
                // as it is.
                if (sValue > 0 && !DataHelper.IsNaNOrAlmostZero(sValue))
                {
                    // Old LSegment entries are cleared first, so the list ends with exactly
                    // minNSegments equal entries that match the new NSegment value.
                    LSegment.Values.Clear();
                    for (int i = 0; i < minNSegments; i++)
                    {
                        // Invariant culture keeps '.' as the decimal separator, e.g. "20.5",
                        // whatever the machine's locale.
                        LSegment.Values.Add(sValue.ToString(CultureInfo.InvariantCulture));
                    }
                    NSegment.Values[0] = minNSegments.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Fills the pipe from one tubing section. The length is fromMD minus the section's bottom
        /// measured depth; roughness, inner diameter, name and the heat-transfer setting come from
        /// the section.
        /// </summary>
        internal void GenerateFrom(string parentTag, TubingSection section, double fromMD, double toMD)
        {
            UnitManager unitManager = UnitManager.Instance;
            // Example: fromMD 2500 and BottomMeasuredDepth 2000 give a length of 500 before unit
            // conversion.
            double length = fromMD - section.BottomMeasuredDepth;

            // A NaN or near-zero length skips the whole body, so the pipe gets no Length, Type,
            // Tag or any other value.
            if (!DataHelper.IsNaNOrAlmostZero(length))
            {
                // Unit and DefaultUnit both take the length unit from OlgaUnits, and the value
                // passes through ConvertTo for the same parameter type before it is stored.
                Length.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, length).ToString(CultureInfo.InvariantCulture));

                // The section name is used unchanged here, spaces included, in both Tag and Label.
                var convertedName = section.Name;
                // The elevation written below is the same difference as the length.
                var ikiconvertSection = length;
                Elevation.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Elevation.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Elevation.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, ikiconvertSection).ToString(CultureInfo.InvariantCulture));

                // Every generated pipe starts with two segments; Discretize can raise this later.
                NSegment.Values.Add("2");
                Type = "PIPE";
                // Tag joins parentTag, "PIPE", the section name and ConversionHelper.DownholePipes
                // with dots: parentTag "W1" and name "Tubing" give "W1.PIPE.Tubing." followed by
                // that value.
                Tag = parentTag + "." + Type + "." + convertedName + "." + ConversionHelper.DownholePipes;
                Roughness.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Roughness.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Roughness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, section.Roughness).ToString(CultureInfo.InvariantCulture));

                Diameter.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Diameter.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Diameter.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, section.InnerDiameter).ToString(CultureInfo.InvariantCulture));


                // Label carries the same name suffix as Tag, without the parent and type parts.
                Label.Values.Add(convertedName + "." + ConversionHelper.DownholePipes);

                // Only when the U value is calculated is an OlgaWall built from the section. The
                // pipe's Wall then refers to it through the first value of the wall's Label.
                if (section.HeatTransfer.IsUCalculated)
                {
                    var olgaWall = new OlgaWall();
                    olgaWall.GenerateFrom(section);
                    Wall.Values.Add(olgaWall.Label.Values[0]);
                }
            }
        }

        /// <summary>
        /// Fills the pipe for the interval between two depth values of a well string. Roughness,
        /// diameter, name and the heat-transfer setting come from the string's last section.
        /// </summary>
        internal void GenerateFrom(string parentTag, WellString wellstring, double previousMeasurement, double measurement)
        {
            UnitManager unitManager = UnitManager.Instance;
            // The length is previousMeasurement minus measurement, e.g. 1500 and 1200 give 300.
            // The same difference is written as both length and elevation.
            double length = previousMeasurement - measurement;

            if (!DataHelper.IsNaNOrAlmostZero(length))
            {
                Length.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, length).ToString(CultureInfo.InvariantCulture));

                // Reads the last entry of Sections, so the well string needs at least one section.
                var convertSection = wellstring.Sections[wellstring.Sections.Count() - 1];
                // Spaces are removed from the name before it goes into Tag and Label, e.g. "Prod
                // Tubing" becomes "ProdTubing".
                var convertedName = convertSection.Name.Replace(" ", string.Empty);
                var ikiconvertSection = previousMeasurement - measurement;
                Elevation.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Elevation.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Elevation.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, ikiconvertSection).ToString(CultureInfo.InvariantCulture));

                NSegment.Values.Add("2");
                Type = "PIPE";
                Tag = parentTag + "." + Type + "." + convertedName + "." + ConversionHelper.DownholePipes;
                Roughness.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Roughness.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Roughness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, convertSection.Roughness).ToString(CultureInfo.InvariantCulture));

                Diameter.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Diameter.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Diameter.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, convertSection.InnerDiameter).ToString(CultureInfo.InvariantCulture));

                Label.Values.Add(convertedName + "." + ConversionHelper.DownholePipes);

                if (convertSection.HeatTransfer.IsUCalculated)
                {
                    var olgaWall = new OlgaWall();
                    olgaWall.GenerateFrom(convertSection);
                    Wall.Values.Add(olgaWall.Label.Values[0]);
                }
            }
        }

        /// <summary>
        /// Fills the pipe between two trajectory points. Length comes from the measured-depth
        /// difference and elevation from the true-vertical-depth difference; the other properties
        /// come from the well string's last section.
        /// </summary>
        internal void GenerateFrom(string parentTag, WellString wellstring, TrajectoryMeasurement previousMeasurement, TrajectoryMeasurement measurement)
        {
            UnitManager unitManager = UnitManager.Instance;
            // The NaN/near-zero check below looks only at this measured-depth length; the vertical
            // difference is written whatever its value.
            double length = previousMeasurement.MeasuredDepth - measurement.MeasuredDepth;

            if (!DataHelper.IsNaNOrAlmostZero(length))
            {
                Length.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, length).ToString(CultureInfo.InvariantCulture));

                var convertSection = wellstring.Sections[wellstring.Sections.Count() - 1];
                var convertedName = convertSection.Name.Replace(" ", string.Empty);
                // Example: previous TVD 1450 and current 1200 give an elevation of 250, while
                // previous MD 1600 and current 1300 give a length of 300.
                var ikiconvertSection = previousMeasurement.TrueVerticalDepth - measurement.TrueVerticalDepth;
                Elevation.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Elevation.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Elevation.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, ikiconvertSection).ToString(CultureInfo.InvariantCulture));

                NSegment.Values.Add("2");
                Type = "PIPE";
                Tag = parentTag + "." + Type + "." + convertedName + "." + ConversionHelper.DownholePipes;
                Roughness.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Roughness.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Roughness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, convertSection.Roughness).ToString(CultureInfo.InvariantCulture));

                Diameter.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Diameter.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Diameter.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, convertSection.InnerDiameter).ToString(CultureInfo.InvariantCulture));

                Label.Values.Add(convertedName + "." + ConversionHelper.DownholePipes);

                if (convertSection.HeatTransfer.IsUCalculated)
                {
                    var olgaWall = new OlgaWall();
                    olgaWall.GenerateFrom(convertSection);
                    Wall.Values.Add(olgaWall.Label.Values[0]);
                }
            }
        }

        /// <summary>
        /// Fills one numbered pipe of a flowline between two deviation survey points. Unlike the
        /// well overloads, it always sets Type, Tag, Elevation and the other values, and leaves
        /// only Length empty when the computed length is NaN or near zero.
        /// </summary>
        internal void GenerateFrom(string parentTag, Flowline flowline, DeviationSurvey previousMeasurement, DeviationSurvey measurement, int pipeNumber)
        {
            UnitManager unitManager = UnitManager.Instance;
            // Records which flowline this pipe was built from.
            FlowlineID = flowline.Id;

            var section = flowline.Section;
            // Elevation is the rise from the previous point to the current one, negated when the
            // flowline is shown as a riser: elevations 10 then 25 give 15, or -15 for a riser.
            double elevation= measurement.Elevation - previousMeasurement.Elevation;
            if(flowline.ShowAsRiser)
            {
                elevation = -elevation;
            }

            // Elevation is written before the length check, so it is added even when Length stays
            // empty.
            Elevation.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Elevation.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Elevation.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, elevation).ToString(CultureInfo.InvariantCulture));

            // Length is the straight-line distance over the horizontal and vertical differences: a
            // horizontal step of 30 and an elevation of 40 give 50. Because elevation is squared,
            // the riser sign flip does not change the length.
            double calculatedLength = Math.Sqrt(Math.Pow(measurement.HorizontalDistance - previousMeasurement.HorizontalDistance, 2) + elevation * elevation);
            if (!DataHelper.IsNaNOrAlmostZero(calculatedLength))
            {
                Length.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, calculatedLength).ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // With no length, the log names whichever input was NaN. A near-zero length
                // computed from real values is skipped without a warning.
                if (Double.IsNaN(measurement.HorizontalDistance) || Double.IsNaN(previousMeasurement.HorizontalDistance))
                {
                    Logger.Write("Unable to convert missing horizontal distance value in flowline \"" + flowline.Name + "\"", MessageType.mtWarning);
                }
                if (Double.IsNaN(measurement.Elevation) || Double.IsNaN(previousMeasurement.Elevation))
                {
                    Logger.Write("Unable to convert missing elevation value in flowline \"" + flowline.Name + "\"", MessageType.mtWarning);
                }
            }

            NSegment.Values.Add("2");
            Type = "PIPE";
            // The section name loses trailing spaces and then goes through
            // ConversionHelper.ConvertToOlga before it is used in Tag and Label.
            string name = ConversionHelper.ConvertToOlga(section.Name.TrimEnd(' '));
            // Tag ends with pipeNumber instead of DownholePipes: parentTag "N", a converted name
            // "Line1" and pipeNumber 3 give "N.PIPE.Line1.3".
            Tag = parentTag + "." + Type + "." + name + "." + pipeNumber;
            Roughness.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Roughness.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Roughness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, section.Roughness).ToString(CultureInfo.InvariantCulture));

            Diameter.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Diameter.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Diameter.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, section.InnerDiameter).ToString(CultureInfo.InvariantCulture));

            Label.Values.Add(name +"." + pipeNumber);

            if (section.HeatTransfer.IsUCalculated)
            {
                var olgaWall = new OlgaWall();
                olgaWall.GenerateFrom(section);
                Wall.Values.Add(olgaWall.Label.Values[0]);
            }
        }

        /// <summary>
        /// Works like the survey-point overload but takes the horizontal distances and elevations
        /// as plain numbers.
        /// </summary>
        internal void GenerateFrom(string parentTag, Flowline flowline, double previousHD, double HD, double previousElevation, double elevation, int pipeNumber)
        {
            UnitManager unitManager = UnitManager.Instance;
            FlowlineID = flowline.Id;

            var section = flowline.Section;
            // elevat is the current elevation minus the previous one, negated for a riser, as in
            // the survey overload.
            double elevat = elevation - previousElevation;
            if (flowline.ShowAsRiser)
            {
                elevat = -elevat;
            }

            Elevation.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Elevation.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Elevation.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, elevat).ToString(CultureInfo.InvariantCulture));

            // Example: a horizontal difference of 5 and elevat of 12 give a length of 13.
            double calculatedLength = Math.Sqrt(Math.Pow(HD - previousHD, 2) + Math.Pow(elevat, 2));
            if (!DataHelper.IsNaNOrAlmostZero(calculatedLength))
            {
                Length.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                Length.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, calculatedLength).ToString(CultureInfo.InvariantCulture));
            }
            else
             if (Double.IsNaN(elevation) || Double.IsNaN(previousElevation))
            {
                // Only missing elevations are reported here, so a NaN horizontal distance leaves
                // Length empty without a warning.
                Logger.Write("Unable to convert missing elevation value in flowline \"" + flowline.Name + "\"", MessageType.mtWarning);
            }
            
            NSegment.Values.Add("2");
            Type = "PIPE";
            string name = ConversionHelper.ConvertToOlga(section.Name.TrimEnd(' '));
            Tag = parentTag + "." + Type + "." + name + "." + pipeNumber;
            Roughness.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Roughness.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Roughness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, section.Roughness).ToString(CultureInfo.InvariantCulture));

            Diameter.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Diameter.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Diameter.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, section.InnerDiameter).ToString(CultureInfo.InvariantCulture));

            Label.Values.Add(name + "." + pipeNumber);

            if (section.HeatTransfer.IsUCalculated)
            {
                var olgaWall = new OlgaWall();
                olgaWall.GenerateFrom(section);
                Wall.Values.Add(olgaWall.Label.Values[0]);
            }
        }

        /// <summary>
        /// Builds a pipe from fixed values rather than model data: elevation 0, roughness 0, length
        /// 10 and diameter 0.1. Roughness, length and diameter pass through ConvertTo; the pipe
        /// gets no Wall and no FlowlineID.
        /// </summary>
        internal void GenerateNew(string parentTag)
        {
            UnitManager unitManager = UnitManager.Instance;
            Elevation.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Elevation.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            // The zero elevation is stored as the literal "0" without conversion, since zero reads
            // the same in any length unit.
            Elevation.Values.Add("0");

            NSegment.Values.Add("2");
            Type = "PIPE";
            // Tag and Label both use "Pipe" followed by ConversionHelper.FlowlinesConverted;
            // parentTag "N" gives "N.PIPE.Pipe" plus that value.
            Tag = parentTag + "." + Type + ".Pipe" + ConversionHelper.FlowlinesConverted;
            Roughness.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Roughness.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Roughness.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, 0).ToString(CultureInfo.InvariantCulture));

            Length.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Length.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Length.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, 10).ToString(CultureInfo.InvariantCulture));

            Diameter.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Diameter.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Diameter.Values.Add(unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, 0.1).ToString(CultureInfo.InvariantCulture));

            Label.Values.Add("Pipe" + ConversionHelper.FlowlinesConverted);
        }
    }
}

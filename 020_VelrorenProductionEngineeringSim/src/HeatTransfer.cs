/*
 * Builds an OLGA HEATTRANSFER keyword from either a flowline or a well borehole by appending
 * string values to named OlgaVariable slots. The constructor creates every slot. A GenerateFrom
 * overload then sets Type and Tag and fills ambient temperature, U-value, outer option, ambient
 * coefficient and current velocity lists. Each number goes through the UnitManager singleton's
 * OLGA unit table and is formatted with invariant culture. The matching Unit and DefaultUnit are
 * set from the same table. Values are appended, not replaced, so the lists hold whatever every
 * GenerateFrom call on the instance added.
 */
using System;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class HeatTransfer : OlgaKeyword
    {
        public OlgaVariable Pipe { get; set; }

        public OlgaVariable Section { get; set; }

        public OlgaVariable Interpolation { get; set; }

        public OlgaVariable InTAmbient { get; set; }

        public OlgaVariable OutTAmbient { get; set; }

        public OlgaVariable TAmbient { get; set; }

        public OlgaVariable UValue { get; set; }

        public OlgaVariable HOuterOption { get; set; }

        public OlgaVariable InHAmbient { get; set; }

        public OlgaVariable OutHAmbient { get; set; }

        public OlgaVariable HAmbient { get; set; }

        public OlgaVariable Velocity { get; set; }

        public OlgaVariable Capacity { get; set; }

        public OlgaVariable Conductivity { get; set; }

        public OlgaVariable Density { get; set; }

        public OlgaVariable Viscosity { get; set; }

        public OlgaVariable Expansion { get; set; }


        /// <summary>
        /// Each OlgaVariable is created with the OLGA key it is written under, so every property is
        /// non-null after construction.
        /// </summary>
        public HeatTransfer()
        {
            Expansion = new OlgaVariable("EXPANSION");
            Viscosity = new OlgaVariable("VISCOSITY");
            Density = new OlgaVariable("DENSITY");
            Conductivity = new OlgaVariable("CONDUCTIVITY");
            Capacity = new OlgaVariable("CAPACITY");
            Velocity = new OlgaVariable("VELOCITY");
            HAmbient = new OlgaVariable("HAMBIENT");
            OutHAmbient = new OlgaVariable("OUTHAMBIENT");
            InHAmbient = new OlgaVariable("INHAMBIENT");
            HOuterOption = new OlgaVariable("HOUTEROPTION");
            UValue = new OlgaVariable("UVALUE");
            TAmbient = new OlgaVariable("TAMBIENT");
            OutTAmbient = new OlgaVariable("OUTTAMBIENT");
            InTAmbient = new OlgaVariable("INTAMBIENT");
            Interpolation = new OlgaVariable("INTERPOLATION");
            Section = new OlgaVariable("SECTION");
            Pipe = new OlgaVariable("PIPE");
        }

        /// <summary>
        /// Members are written with ToString, so each name is the exact text placed in the
        /// INTERPOLATION list; the shown code only uses SECTIONWISE.
        /// </summary>
        public enum InterpolationOptions
        {
            SECTIONWISE,
            LENGTH,
            HORIZONTAL,
            VERTICAL
        }

        /// <summary>
        /// Written with ToString as the HOUTEROPTION value; HGIVEN is the only option here that is
        /// paired with a HAMBIENT value.
        /// </summary>
        public enum HOuterOptions
        {
            HGIVEN,
            AIR,
            WATER,
            OTHER
        }

        /// <summary>
        /// Chooses one of two modes. In the simple mode, a single air temperature and the user's U
        /// coefficient are written. In the detailed mode, the outer environment is chosen from
        /// riser, subsea and burial settings. submergedRiser only matters for flowlines shown as
        /// risers.
        /// </summary>
        internal void GenerateFrom(Flowline flowline, bool submergedRiser = true)
        {
            UnitManager uManager = UnitManager.Instance;

            // All heat transfer settings, and the outer diameter used for the burial test, come
            // from the flowline's Section pipe.
            Pipe pipe = flowline.Section;

            var heatTransfer = pipe.HeatTransfer;
            Type = "HEATTRANSFER";
            Tag = flowline.Name + "_HeatTransfer";

            Interpolation.Values.Add(InterpolationOptions.SECTIONWISE.ToString());

            // Set before the branch because every path below except the partly buried and
            // missing-diameter ones can add temperatures.
            TAmbient.DefaultUnit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            TAmbient.Unit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            // The simple mode is taken if either condition fails; for example, IsUCalculated true
            // with DetailedModel false still writes the user U coefficient rather than a
            // calculated setup.
            if (!heatTransfer.IsUCalculated || !flowline.DetailedModel)
            {
                TAmbient.Values.Add(
                    uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Temperature,
                        flowline.AmbientAirTemperature)
                        .ToString(CultureInfo.InvariantCulture));
                UValue.DefaultUnit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Heat_Transfer_Coefficient).ToString();
                UValue.Unit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Heat_Transfer_Coefficient).ToString();
                UValue.Values.Add(
                    uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Heat_Transfer_Coefficient,
                        heatTransfer.UCoeffUser)
                        .ToString(CultureInfo.InvariantCulture));
            }
            else
            {

                // Velocity units are needed only in the detailed mode, where current or
                // surrounding fluid velocities are written.
                Velocity.DefaultUnit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Velocity).ToString();
                Velocity.Unit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Velocity).ToString();
                

                // && binds tighter than ||, so this is IsSubseaFlowline || (ShowAsRiser &&
                // submergedRiser). Each survey point adds one temperature and one velocity,
                // keeping the two lists the same length.
                if (flowline.IsSubseaFlowline || flowline.ShowAsRiser && submergedRiser)
                {
                    foreach (var geoSurvey in flowline.GetGeoSurveys(false))
                    {
                        TAmbient.Values.Add(
                            uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Temperature,
                                geoSurvey.Temperature)
                                .ToString(CultureInfo.InvariantCulture));
                        Velocity.Values.Add(
                            uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Velocity, geoSurvey.CurrentVelocity)
                                .ToString(CultureInfo.InvariantCulture));
                    }
                }

                // The riser case is decided by submergedRiser alone, not by burial depth. A dry
                // riser appends the air temperature and surrounding velocity after any survey
                // values added above, for example when the flowline is also subsea.
                if (flowline.ShowAsRiser)
                {
                    if (submergedRiser)
                    {
                        HOuterOption.Values.Add(HOuterOptions.WATER.ToString());
                    }
                    else
                    {
                        HOuterOption.Values.Add(HOuterOptions.AIR.ToString());
                        TAmbient.Values.Add(
                            uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Temperature,
                                flowline.AmbientAirTemperature)
                                .ToString(CultureInfo.InvariantCulture));
                        Velocity.Values.Add(
                            uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Velocity,
                                heatTransfer.SurroundingFluidVelocity)
                                .ToString(CultureInfo.InvariantCulture));
                    }
                }
                else
                {
                    // NaN marks a burial depth that was not given; then only the subsea flag
                    // decides between WATER and AIR.
                    double burialDepth = heatTransfer.PipeBurialDepth;

                    if (Double.IsNaN(burialDepth))
                    {
                        if (flowline.IsSubseaFlowline)
                        {
                            HOuterOption.Values.Add(HOuterOptions.WATER.ToString());
                        }
                        else
                        {
                            HOuterOption.Values.Add(HOuterOptions.AIR.ToString());
                            TAmbient.Values.Add(
                                uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Temperature,
                                    flowline.AmbientAirTemperature)
                                    .ToString(CultureInfo.InvariantCulture));
                            Velocity.Values.Add(
                                uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Velocity,
                                    heatTransfer.SurroundingFluidVelocity)
                                    .ToString(CultureInfo.InvariantCulture));
                        }
                    }
                    else
                    {
                        // The outer diameter is needed because burial is judged against half of
                        // it.
                        double outDiameter = pipe.GetOuterDiameter();

                        if (!Double.IsNaN(outDiameter))
                        {
                            double halfDiameter = 0.5 * outDiameter;
                            // Both sides are rounded to 4 decimals. For example, a 0.3 diameter
                            // gives a half of 0.15, so a depth of 0.15 counts as fully buried. A
                            // buried subsea line gets WATER, and a buried onshore line gets HGIVEN
                            // with a fixed HAMBIENT value.
                            if (Math.Round(burialDepth, 4) >= Math.Round(halfDiameter, 4))
                            {
                                if (flowline.IsSubseaFlowline)
                                {
                                    HOuterOption.Values.Add(HOuterOptions.WATER.ToString());
                                }
                                else
                                {
                                    HOuterOption.Values.Add(HOuterOptions.HGIVEN.ToString());
                                    HAmbient.DefaultUnit =
                                        uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Heat_Transfer_Coefficient)
                                            .ToString();
                                    HAmbient.Unit =
                                        uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Heat_Transfer_Coefficient)
                                            .ToString();

                                    // The constant 1000 is passed through the same unit conversion
                                    // as the other coefficients before it is written.
                                    HAmbient.Values.Add(
                                        uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Heat_Transfer_Coefficient,
                                            1000d)
                                            .ToString(CultureInfo.InvariantCulture));
                                }
                            }
                            else if (Math.Round(burialDepth, 4) < halfDiameter && Math.Round(burialDepth, 4) > 0
                                     || (DataHelper.AlmostEqual(burialDepth, 0)
                                         || (Math.Round(burialDepth, 4) < 0 && Math.Round(burialDepth, 4) > -halfDiameter)))
                            {
                                // Reached when the rounded depth lies between 0 and half the
                                // diameter, is almost 0, or is negative but above minus half the
                                // diameter. For example, with a half of 0.15, a depth of 0.05
                                // gives OTHER and a warning. A depth of -0.2 matches neither
                                // branch, so no HOUTEROPTION is written.
                                HOuterOption.Values.Add(HOuterOptions.OTHER.ToString()); //OTHER
                                Logger.Write(
                                    "Partially buried pipe in Flowline: \"" + flowline.Name + "\" not supported in OLGA",
                                    MessageType.mtWarning);
                            }
                        }
                        else
                        {
                            // Without a diameter, only the warning is written; HOUTEROPTION and
                            // HAMBIENT stay empty for this flowline.
                            Logger.Write(
                                "Outside diameter not specified for buried pipe in Flowline: \"" + flowline.Name +
                                "\" ",
                                MessageType.mtWarning);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the keyword for one borehole of a well. It writes one value or one value per
        /// geothermal survey for each of TAMBIENT and UVALUE, depending on the borehole's flags.
        /// </summary>
        internal void GenerateFrom(WellHead well, Borehole borehole, string fpName)
        {
            var uManager = UnitManager.Instance;

            Type = "HEATTRANSFER";
            // Only trailing spaces are trimmed; for example, well "W1  " with fpName "FP1" gives
            // the tag "W1_HeatTransfer_FP1".
            Tag = well.Name.TrimEnd(' ') + "_HeatTransfer_" + fpName;
            Interpolation.Values.Add(InterpolationOptions.SECTIONWISE.ToString());

            TAmbient.DefaultUnit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            TAmbient.Unit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            // When set, a single wellhead ambient temperature replaces the survey temperatures.
            if (borehole.UseWellHeadAmbientTemperature)
            {
                TAmbient.Values.Add(
                    uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Temperature, well.AmbientTemperature)
                        .ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                var surveys = well.GetGeoSurveys(borehole);

                // A null survey set leaves TAMBIENT with no values rather than failing.
                if (surveys != null)
                {
                    foreach (var boreholeGeothermalSurvey in surveys.ToList())
                    {
                        TAmbient.Values.Add(
                            uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Temperature,
                                boreholeGeothermalSurvey.Temperature)
                                .ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            // Units are set in both cases, so UVALUE carries its unit even when no survey values
            // are added.
            UValue.DefaultUnit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Heat_Transfer_Coefficient).ToString();
            UValue.Unit = uManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Heat_Transfer_Coefficient).ToString();
            // Only InputSingleUValue writes a single coefficient; any other method writes one
            // survey U coefficient per survey point.
            if (borehole.HeatTransferMethod == HeatTransferOption.InputSingleUValue)
            {
                UValue.Values.Add(
                    uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Heat_Transfer_Coefficient, borehole.UCoeff)
                        .ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // The surveys are fetched again here because the earlier fetch is scoped to the
                // temperature branch.
                var surveys = well.GetGeoSurveys(borehole);

                if (surveys != null)
                {
                    foreach (var boreholeGeothermalSurvey in surveys.ToList())
                    {
                        UValue.Values.Add(
                            uManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Heat_Transfer_Coefficient,
                                boreholeGeothermalSurvey.UCoeff)
                                .ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
        }
    }
}

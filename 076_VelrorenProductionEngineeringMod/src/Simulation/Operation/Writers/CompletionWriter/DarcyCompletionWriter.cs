/*
 * Writes the Darcy-model completion section of a simulator input deck as keyword text.
 * GenerateProfileLines is the entry point: it may first emit damage records through
 * GenerateDamageLines and a relative permeability table through GenerateRelativePermeabilityLines,
 * then it builds one profile record and returns all of them joined together. Each record is built
 * by passing a string through a chain of inherited Add* helpers, and each helper returns the text
 * that the next call extends. The mainCode field is shared state: GenerateDamageLines sets it to
 * the damage code, GenerateProfileLines then replaces it with the profile code, and the overridden
 * MainCode property returns whichever value was set last. All model values come from the
 * perforation's completion model, read as a DarcyCompletionModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    /// <summary>
    /// Completion writer for the Darcy inflow model; it adds only the Darcy-specific record layout
    /// and passes all construction state to its base class.
    /// </summary>
    internal class DarcyCompletionWriter : g1r94qq_d172o0n4
    {
        /// <summary>
        /// Holds the main code of the record being generated. It is null until one of the generate
        /// methods sets it, so MainCode returns null before the first generation.
        /// </summary>
        private string mainCode;

        /// <summary>
        /// Adds no state of its own; every argument is forwarded unchanged to the base constructor.
        /// </summary>
        public DarcyCompletionWriter(global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive) : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
        }

        /// <summary>
        /// Private read/write wrapper over mainCode. It lets both generate methods switch the code
        /// that MainCode reports while a record is being built.
        /// </summary>
        private string CurrentMainCode {
            get
            {
                return mainCode;
            }
            set
            {
                mainCode = value;
            }
        }

        /// <summary>
        /// Returns the code set most recently by GenerateDamageLines or GenerateProfileLines
        /// instead of a fixed value, so the reported main code depends on which record was built
        /// last.
        /// </summary>
        protected override string MainCode
            => CurrentMainCode;

        /// <summary>
        /// Returns, in this order: damage records (when either skin is calculated), the relative
        /// permeability table (when enabled), then the single profile record followed by a line
        /// break.
        /// </summary>
        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {
            var builder = new StringBuilder();

            // Damage records are needed whenever mechanical or rate-dependent skin is computed by
            // the simulator rather than given as a value.
            if (DarcyModel.CalculateMechanicalSkin || DarcyModel.CalculateRateDependentSkin)
            {
                // This call sets CurrentMainCode to the damage code. It must run before the
                // assignment below; otherwise MainCode would still report the damage code while
                // the profile record is built.
                builder.Append(GenerateDamageLines());
            }

            if (DarcyModel.UseRelativePermeability)
            {
                builder.Append(GenerateRelativePermeabilityLines());
            }

            // Transient models use the PROP/PROFILE main code and all other models use
            // PSOLV/PROFILE. The same flag later decides whether porosity, compressibility and
            // time are appended.
            CurrentMainCode = DarcyModel.IsTransient ? "P-PSS9 Input/WCOMP/PROP/PROFILE" : "P-PSS9 Input/WCOMP/PSOLV/PROFILE";
            // Starts the profile record from the main code just selected plus the static pressure
            // taken from the boundary condition. Each later call reassigns profileLines with the
            // extended text.
            var profileLines = GenerateMainCodeAndPwStatic(MainCode, condition);

            // Permeability and thickness are written unconditionally, before the geometry choice
            // below.
            profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/PERM", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERMG", DarcyModel.ReservoirPermeability);
            profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&POR_THCK_ACTV", "P-PSS9 Input/WCOMP/PROP/PROFILE/&POR_THCK_ACTV_2P", DarcyModel.ReservoirThickness);

            // Drainage is described either by a radius alone or by a shape factor together with an
            // area, never by both.
            if (DarcyModel.UseDrainageRadius)
            {
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/DRAINRADIUS", "P-PSS9 Input/WCOMP/PROP/PROFILE/R_DRAIN", DarcyModel.DrainageRadius);
            }
            else
            {
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/SHAPE", "P-PSS9 Input/WCOMP/PROP/PROFILE/SHAPE_FACTOR", DarcyModel.ShapeFactor);
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&DRAIN_AREA_PROP", "P-PSS9 Input/WCOMP/PROP/PROFILE/AREA", DarcyModel.ReservoirArea);
            }

            // With calculated mechanical skin only the CALC marker is written and no value;
            // otherwise the user-entered MechanicalSkin value is written.
            profileLines = DarcyModel.CalculateMechanicalSkin
                ? AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&SKIN_MEC_ACTV", "P-PSS9 Input/WCOMP/PROP/PROFILE/CALC")
                : AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&SKIN_MEC_ACTV", "P-PSS9 Input/WCOMP/PROP/PROFILE/SHAPE_FACTOR", DarcyModel.MechanicalSkin);

            // The gas or liquid variant of the rate-dependent skin keyword is chosen from
            // IsGasModel, in both the calculated and the entered branch.
            if (DarcyModel.CalculateRateDependentSkin)
            {
                profileLines = AddSubCodeAndValue(profileLines, DarcyModel.IsGasModel ? "P-PSS9 Input/WCOMP/PROP/PROFILE/&SKIN_RATE_GAS_ACTV" : "P-PSS9 Input/WCOMP/PROP/PROFILE/&SKIN_RATE_LIQ_ACTV", "P-PSS9 Input/WCOMP/PROP/PROFILE/CALC");
            }
            else
            {
                // An entered rate-dependent skin is written with an explicit "mscf/stb" unit
                // argument, unlike the other values in this record.
                profileLines = DarcyModel.IsGasModel
                    ? AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&SKIN_RATE_GAS_ACTV", "P-PSS9 Input/WCOMP/PROP/PROFILE/RATE_GAS", DarcyModel.RateDependentGasSkin, "mscf/stb")
                    : AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&SKIN_RATE_LIQ_ACTV", "P-PSS9 Input/WCOMP/PROP/PROFILE/RATE_LIQ", DarcyModel.RateDependentLiquidSkin, "mscf/stb");
            }

            // The wellbore diameter is written for every model type.
            profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/WBDiam", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/HOUDAM", DarcyModel.WellboreDiameter);

            // Gas models select the gas IPR keyword and choose between two radial-flow codes using
            // UsePseudoPressureMethod. Oil models select the oil IPR keyword and the Vogel options
            // instead.
            if (DarcyModel.IsGasModel)
            {
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&IPR_GAS", "P-PSS9 Input/WCOMP/PROP/PROFILE/UGAS");
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&RADFLOW_GAS", DarcyModel.UsePseudoPressureMethod ? "P-PSS9 Input/WCOMP/PROP/PROFILE/Z_GAS" : "P-PSS9 Input/WCOMP/PROP/PROFILE/WATER_MULT");
            }
            else
            {
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&IPR_GAS", "P-PSS9 Input/WCOMP/PROP/PROFILE/UOIL");
                // The Vogel keyword takes one of two codes, depending on whether Vogel is applied
                // below the bubble point.
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&VOGEL", DarcyModel.UseVogelBelowBubblepoint ? "P-PSS9 Input/WCOMP/PROP/PROFILE/&VOGELSUBSAT" : "P-PSS9 Input/WCOMP/PROP/PROFILE/&WO_CORRVogelSUBSAT");

                // The water-cut correction is added only when Vogel below the bubble point is also
                // on; if that is off, UseVogelWaterCutCorrection is ignored.
                if (DarcyModel.UseVogelBelowBubblepoint && DarcyModel.UseVogelWaterCutCorrection)
                {
                    profileLines = AddValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&VogelSUBSAT/CORREC");
                }
            }

            // Porosity, compressibility and time are written only for transient models, which
            // matches the PROP/PROFILE main code chosen above.
            if (DarcyModel.IsTransient)
            {
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/PHI", "P-PSS9 Input/WCOMP/PROP/PROFILE/SHAPE_FACTOR", DarcyModel.Porosity);
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/&COMPRES", "P-PSS9 Input/WCOMP/PROP/PROFILE/TR_CP", DarcyModel.Compressibility);
                profileLines = AddSubCodeAndValue(profileLines, "P-PSS9 Input/WCOMP/PROP/PROFILE/TIME", "P-PSS9 Input/WCOMP/PROP/PROFILE/TIMEWBP", DarcyModel.Time);
            }
            // The label is added and the UID line appended last, after all sub-codes, closing the
            // profile record.
            profileLines = AddLabel(profileLines);
            profileLines = AddUidLine(profileLines);
            builder.AppendLine(profileLines);

            return builder.ToString();
        }

        /// <summary>
        /// Builds the RPERM block: one header line, then one line per usable saturation point, in
        /// the order they appear in the model data.
        /// </summary>
        private string GenerateRelativePermeabilityLines()
        {
            var builder = new StringBuilder();
            const string headerCode = "P-PSS9 Input/WCOMP/PROP/RPERM";
            builder.AppendLine(headerCode);

            // Points are kept only if all three numbers pass IsValidPermTabNumber; a point that
            // fails on any field is dropped with no message. If every point fails, only the header
            // line is returned.
            var validPermData = new List<RelativePermeabilityPoint>();
            validPermData.AddRange(DarcyModel.RelativePermeabilityData
                .Where(point => IsValidPermTabNumber(point.RelativePermeabilityOil) &&
                                IsValidPermTabNumber(point.RelativePermeabilityWater) &&
                                IsValidPermTabNumber(point.WaterSaturation))
                .ToArray());

            foreach (var point in validPermData)
            {
                // Format index 1 is reused as the separator, so for water saturation 0.2, oil 0.5
                // and water 0.1 the line reads "&SWATER VALUE  0.2 VALUE  0.5 VALUE  0.1", with
                // two spaces because "VALUE " already ends in one.
                var value = string.Format("{0} {1} {2} {1} {3} {1} {4}", "&SWATER", "VALUE ", point.WaterSaturation, point.RelativePermeabilityOil, point.RelativePermeabilityWater);
                builder.AppendLine(value);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Emits two damage records that share the same main code: the first carries the geometry
        /// and permeability parameters of the completion type, and the second carries seven on/off
        /// flags for the skin components.
        /// </summary>
        private string GenerateDamageLines()
        {
            // Sets the shared main code. GenerateProfileLines overwrites it afterwards, so after a
            // full generation MainCode no longer reports this value.
            CurrentMainCode = "P-PSS9 Input/WCOMP/PSOLV/DAMAGE";

            // Each converter call returns a pair of codes chosen by RatioType: Item1 is used as
            // the sub-code and Item2 as the value code. The value itself comes from the matching
            // converter method, such as PermD or Interval.
            var damagedZonePermKeyword = DarcyCompletionRatioConverter.DamagedZonePermKey(DarcyModel.RatioType);
            var verticalZonePermKeyword = DarcyCompletionRatioConverter.VerticalZonePermKey(DarcyModel.RatioType);
            var compactedZonePermKeyword = DarcyCompletionRatioConverter.CompactedZonePermKey(DarcyModel.RatioType);
            var completionIntervalKeyword = DarcyCompletionRatioConverter.CompletionIntervalKey(DarcyModel.RatioType);

            var builder = new StringBuilder();
            // The first record starts here; each case in the switch appends its parameters to
            // damageActive.
            var damageActive = AddMainCode(CurrentMainCode);

            // The switch has no default branch, so any other completion type yields a first record
            // with only the main code and the label.
            switch (DarcyModel.WellCompletionType)
            {
                // Open hole writes damaged-zone thickness and permeability, the interval, vertical
                // permeability and deviation.
                case PointCompletionType.OpenHole:
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&OPENHOLE_MODEL", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/OPENHOLE_MODEL_ACTIVATE");
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&THICK_DAM", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/HOUDAM", DarcyModel.DamagedZoneThickness);
                    damageActive = AddSubCodeAndValue(damageActive, damagedZonePermKeyword.Item1, damagedZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermD(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, completionIntervalKeyword.Item1, completionIntervalKeyword.Item2, DarcyCompletionRatioConverter.Interval(DarcyModel));
                    // The reservoir thickness line is written only when RatioType is not Absolute;
                    // this same guard appears in every case.
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.RatioType != CompletionRatioType.Absolute, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/%THICK", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/THICKNESS", DarcyCompletionRatioConverter.ReservoirThicknessMDPhase(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, verticalZonePermKeyword.Item1, verticalZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermV(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&COMPLETION_DEVIATION", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/COMPLETION_DEVIATION", DarcyModel.CompletionDeviation);
                    break;

                // Same as open hole, plus gravel permeability, screen size and the gravel casing
                // ID. Here the casing ID is taken straight from the gravel data, not from
                // GetCasingId.
                case PointCompletionType.OpenHoleGravelPack:
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&OPENHOLE_MODEL", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/OPENHOLE_GP_MODEL_ACTIVATE");
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&THICK_DAM", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/HOUDAM", DarcyModel.DamagedZoneThickness);
                    damageActive = AddSubCodeAndValue(damageActive, damagedZonePermKeyword.Item1, damagedZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermD(DarcyModel));

                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&GRAVEL", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERMG", Perforation.Gravel.GravelPermeability);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&SC_DIAM", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DHOLEG", Perforation.Gravel.GravelScreenSize);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&CASING_ID", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUXIG", Perforation.Gravel.GravelCasingId);

                    damageActive = AddSubCodeAndValue(damageActive, completionIntervalKeyword.Item1, completionIntervalKeyword.Item2, DarcyCompletionRatioConverter.Interval(DarcyModel));
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.RatioType != CompletionRatioType.Absolute, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/%THICK", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/THICKNESS", DarcyCompletionRatioConverter.ReservoirThicknessMDPhase(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, verticalZonePermKeyword.Item1, verticalZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermV(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&COMPLETION_DEVIATION", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/COMPLETION_DEVIATION", DarcyModel.CompletionDeviation);
                    break;

                // Perforated adds compacted-zone thickness and permeability and the perforation
                // tunnel dimensions on top of the damaged-zone values.
                case PointCompletionType.Perforated:
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&OPENHOLE_MODEL", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERFORATED_MODEL_ACTIVATE");
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&THICK_DAM", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/HOUDAM", DarcyModel.DamagedZoneThickness);
                    damageActive = AddSubCodeAndValue(damageActive, damagedZonePermKeyword.Item1, damagedZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermD(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&THICK_CMPT", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/HOUDAM", DarcyModel.CompactedZoneThickness);
                    damageActive = AddSubCodeAndValue(damageActive, compactedZonePermKeyword.Item1, compactedZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermC(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, completionIntervalKeyword.Item1, completionIntervalKeyword.Item2, DarcyCompletionRatioConverter.Interval(DarcyModel));
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.RatioType != CompletionRatioType.Absolute, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/%THICK", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/THICKNESS", DarcyCompletionRatioConverter.ReservoirThicknessMDPhase(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, verticalZonePermKeyword.Item1, verticalZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermV(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&DUCT_DIAMETER", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUCRD", Perforation.Diameter);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&L_DUCT", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DULENG", Perforation.PenetrationDepth);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&SHOT_DENS", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUSHDENS", Perforation.ShotDensity);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&COMPLETION_DEVIATION", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/COMPLETION_DEVIATION", DarcyModel.CompletionDeviation);
                    // The phase angle is written only for the KarakasTariq skin method.
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.PerfSkinMethod == PerforationSkinMethod.KarakasTariq, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&PHASE_ANGLE", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUPHAAN", Perforation.PhaseAngle);
                    // The skin method is written as the integer value of the enum, so reordering
                    // or renumbering PerforationSkinMethod changes the output.
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&PERF_SKIN_METHOD", (int)DarcyModel.PerfSkinMethod);
                    break;

                // Combines the perforated parameters with the gravel-pack ones. Unlike
                // OpenHoleGravelPack, the casing ID here comes from GetCasingId.
                case PointCompletionType.GravelPackedAndPerforated:
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&OPENHOLE_MODEL", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERFORATED_GP_MODEL_ACTIVATE");
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&THICK_DAM", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/HOUDAM", DarcyModel.DamagedZoneThickness);
                    damageActive = AddSubCodeAndValue(damageActive, damagedZonePermKeyword.Item1, damagedZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermD(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&THICK_CMPT", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/HOUDAM", DarcyModel.CompactedZoneThickness);
                    damageActive = AddSubCodeAndValue(damageActive, compactedZonePermKeyword.Item1, compactedZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermC(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, completionIntervalKeyword.Item1, completionIntervalKeyword.Item2, DarcyCompletionRatioConverter.Interval(DarcyModel));
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.RatioType != CompletionRatioType.Absolute, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/%THICK", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/THICKNESS", DarcyCompletionRatioConverter.ReservoirThicknessMDPhase(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, verticalZonePermKeyword.Item1, verticalZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermV(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&DUCT_DIAMETER", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUCRD", Perforation.Diameter);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&L_DUCT", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DULENG", Perforation.PenetrationDepth);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&SHOT_DENS", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUSHDENS", Perforation.ShotDensity);

                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&GRAVEL", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERMG", Perforation.Gravel.GravelPermeability);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/10/&DUCT_GP", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUXIG", Perforation.Gravel.GravelTunnelLength);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&SC_DIAM", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DHOLEG", Perforation.Gravel.GravelScreenSize);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&CASING_ID", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUXIG", GetCasingId());
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&COMPLETION_DEVIATION", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/COMPLETION_DEVIATION", DarcyModel.CompletionDeviation);
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.PerfSkinMethod == PerforationSkinMethod.KarakasTariq, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&PHASE_ANGLE", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUPHAAN", Perforation.PhaseAngle);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&PERF_SKIN_METHOD", (int)DarcyModel.PerfSkinMethod);
                    break;

                // Frac pack writes no damaged or compacted zone values and no penetration depth.
                // It writes perforation and gravel data, then up to three optional fracture
                // groups.
                case PointCompletionType.FracPack:
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&OPENHOLE_MODEL", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/FRAC_PACK_MODEL_ACTIVATE");
                    damageActive = AddSubCodeAndValue(damageActive, completionIntervalKeyword.Item1, completionIntervalKeyword.Item2, DarcyCompletionRatioConverter.Interval(DarcyModel));
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.RatioType != CompletionRatioType.Absolute, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/%THICK", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/THICKNESS", DarcyCompletionRatioConverter.ReservoirThicknessMDPhase(DarcyModel));
                    damageActive = AddSubCodeAndValue(damageActive, verticalZonePermKeyword.Item1, verticalZonePermKeyword.Item2, DarcyCompletionRatioConverter.PermV(DarcyModel));

                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&DUCT_DIAMETER", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUCRD", Perforation.Diameter);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&SHOT_DENS", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUSHDENS", Perforation.ShotDensity);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&GRAVEL", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERMG", Perforation.Gravel.GravelPermeability);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/10/&DUCT_GP", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUXIG", Perforation.Gravel.GravelTunnelLength);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&SC_DIAM", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DHOLEG", Perforation.Gravel.GravelScreenSize);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&CASING_ID", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUXIG", GetCasingId());
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&COMPLETION_DEVIATION", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/COMPLETION_DEVIATION", DarcyModel.CompletionDeviation);
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.PerfSkinMethod == PerforationSkinMethod.KarakasTariq, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/duct/&PHASE_ANGLE", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUPHAAN", Perforation.PhaseAngle);
                    damageActive = AddSubCodeAndValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&PERF_SKIN_METHOD", (int)DarcyModel.PerfSkinMethod);

                    // Fracture-face depth and permeability are written only when
                    // UseFractureFaceSkin is set.
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.UseFractureFaceSkin, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/frac/&DEPTH_FRC", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUXIG", DarcyModel.DamageDepth);
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.UseFractureFaceSkin, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&PERM_FRC", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERMG", DarcyModel.FractureFaceDamagePermeability);

                    // Choke length and permeability are written only when UseChokeFractureSkin is
                    // set.
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.UseChokeFractureSkin, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/table6_1/&CHOKE_LENGTH_FRC", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/THICKNESS", DarcyModel.ChokeLength);
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.UseChokeFractureSkin, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&PERM_CHOKE_FRC", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERMG", DarcyModel.FractureChokePermeability);

                    // Fracture width, half-length and proppant permeability are written only when
                    // UseFractureSkin is set.
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.UseFractureSkin, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&WIDTH_FRC", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/DUXIG", DarcyModel.FractureWidth);
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.UseFractureSkin, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&HALFLENG_FRC", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/THICKNESS", DarcyModel.FractureHalfLength);
                    damageActive = AddSubCodeAndValueIfApplicable(DarcyModel.UseFractureSkin, damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&PERM_PROP_FRC", "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/PERMG", DarcyModel.FractureProppantPermeability);
                    break;
            }

            // The first record is closed with a label and appended as its own line; unlike the
            // profile record, no UID line is added.
            damageActive = AddLabel(damageActive);
            builder.AppendLine(damageActive);

            // The second record restarts from the same damage main code rather than extending the
            // first one.
            damageActive = AddMainCode(CurrentMainCode);
            // Every skin component is written on each call, whatever its value, so this record
            // always holds all seven flags in a fixed order.
            damageActive = AddSubCodeAndFlagValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&DAMAGED_ZONE", DarcyModel.UseDamagedZoneSkin);
            damageActive = AddSubCodeAndFlagValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&GRAVEL_PACK", DarcyModel.UseGravelPackSkin);
            damageActive = AddSubCodeAndFlagValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&PERFORATION", DarcyModel.UsePerforationSkin);
            damageActive = AddSubCodeAndFlagValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&NON_VERTICAL", DarcyModel.UsePartialPenetrationDeviationSkin);
            damageActive = AddSubCodeAndFlagValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&FRACTURE", DarcyModel.UseFractureSkin);
            damageActive = AddSubCodeAndFlagValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&FRAC_FACE", DarcyModel.UseFractureFaceSkin);
            damageActive = AddSubCodeAndFlagValue(damageActive, "P-PSS9 Input/WCOMP/PSOLV/DAMAGE/&FRAC_CHOKE", DarcyModel.UseChokeFractureSkin);
            damageActive = AddLabel(damageActive);
            builder.AppendLine(damageActive);

            return builder.ToString();
        }

        /// <summary>
        /// Returns the inner diameter of the associated casing when there is one, and falls back to
        /// the casing ID stored in the gravel data when GetAssociatedCasing returns null.
        /// </summary>
        private double GetCasingId()
        {
            var casing = Perforation.GetAssociatedCasing();
            return casing != null
                ? casing.InnerDiameter
                : Perforation.Gravel.GravelCasingId;
        }

        /// <summary>
        /// Reads the completion model as a DarcyCompletionModel. If CompModel is another type, the
        /// as cast gives null and the first member access in any generate method throws a
        /// NullReferenceException, so this writer requires a Darcy model.
        /// </summary>
        private DarcyCompletionModel DarcyModel 
        {
           get => Perforation.CompModel as DarcyCompletionModel;
        }
    }
}

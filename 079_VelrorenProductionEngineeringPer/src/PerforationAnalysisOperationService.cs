/*
 * Runs a perforation analysis: for each gun of a PerforationAnalysisOperation, it converts the
 * gun, together with the operation's casing, rock and well inputs, into a SPANRequestMessage in
 * engine units, sends it to the SPAN engine service and collects the result. RunAsync drives the
 * flow on a background task. Guns are processed one after another in DurableId.Instance order
 * through CalculateSPANInternal, and each input/result pair is written line by line to
 * EngineLogReceived as a text report. When every gun is done, OnOperationFinished replaces any
 * earlier TaskExecution for the operation, hands per-gun and summary results to the result service
 * and raises OperationFinished; a fault during the run raises it with a failed status instead. The
 * coefficient table is loaded lazily from the constructor's delegate and reused for every message
 * this instance builds.
 */
using Velroren.Production.Engineering.AppMetricsCommon;
using Velroren.Production.Engineering.Catalogs.SPAN;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.EngineService.SPAN;
using Velroren.Production.Common.ActiveServices;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using TubingSectionPositionType = Velroren.Production.Engineering.Model.StandardDomain.TubingSectionPositionType;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Implements IOperationService for perforation analysis runs; one instance holds the lazily
    /// built coefficient table and the metrics task of the latest run.
    /// </summary>
    public class PerforationAnalysisOperationService : IOperationService
    {
        #region Properties
        /// <summary>
        /// Raised once per run from OnOperationFinished, with either a succeeded or a failed
        /// OperationStatus; it is invoked directly, so it runs on the background task's thread.
        /// </summary>
        public event EventHandler<OperationStatusEventArgs> OperationFinished;
        public event EventHandler<OperationProgressEventArgs> OperationProgress;
        /// <summary>
        /// Receives the catalog version line first, then every line of the text report built for
        /// each gun, in gun order.
        /// </summary>
        public event EventHandler<OperationLogDataEventArgs> EngineLogReceived;
        public event EventHandler<OperationMessagesEventArgs> OperationMessageReceived;
        #endregion Properties

        #region AttributesPrivate
        /// <summary>
        /// Maps the section Grade text to the integer grade code sent as CasingGrade. The lookup
        /// uses the dictionary's default string comparer, so it is case-sensitive and must match
        /// exactly; a blank or unlisted grade falls back to 5, the code this table gives "L80".
        /// </summary>
        private static readonly Dictionary<String, Int32> CasingGradeMap = new Dictionary<String, Int32>
        {
            { "H40", 1 },
            { "J55", 2 },
            { "K55", 3 },
            { "C75", 4 },
            { "L80", 5 },
            { "N80", 6 },
            { "C90", 7 },
            { "C95", 8 },
            { "S95", 9 },
            { "T95", 10 },
            { "P105", 11 },
            { "P110", 12 },
            { "Q125", 13 },
            { "V140", 14 },
            { "V150", 15 },
            { "M65", 16 },
            { "O95", 17 },
            { "SC85", 18 },
            { "U140", 19 },
            { "B", 20 },
            { "X52", 21 },
            { "X56", 22 },
            { "D0075", 23 },
            { "D01", 24 },
            { "D015", 25 },
            { "E0075", 26 },
            { "E01", 27 },
            { "E015", 28 },
            { "K01", 29 },
            { "K015", 30 },
            { "L0075", 31 },
            { "L01", 32 },
            { "L015", 33 },
            { "M0075", 34 },
            { "M01", 35 },
            { "M015", 36 },
            { "P0075", 37 },
            { "P01", 38 },
            { "P015", 39 },
            { "T0075", 40 },
            { "T01", 41 },
            { "T015", 42 },
            { "TN100SS", 43 },
            { "TN110HC", 44 },
            { "TN110SS", 45 },
            { "TN110HS", 46 },
            { "TN110LT", 47 },
            { "TN125HC", 48 },
            { "TN125LT", 49 },
            { "TN140DW", 50 },
            { "TN140HC", 51 },
            { "TN150DW", 52 },
            { "TN55CS", 53 },
            { "TN55LT", 54 },
            { "TN70CS", 55 },
            { "TN75CS", 56 },
            { "TN80HC", 57 },
            { "TN80HS", 58 },
            { "TN80LT", 59 },
            { "TN80SS", 60 },
            { "TN90SS", 61 },
            { "TN95HC", 62 },
            { "TN95HS", 63 },
            { "TN95LT", 64 },
            { "TN95SS", 65 },
            { "CR80", 66 },
            { "E75", 67 },
            { "G105", 68 },
            { "S135", 69 },
            { "X95", 70 }
        };
        /// <summary>
        /// Maps a section's PositionType to the integer CasingPosition code; any type not listed
        /// falls back to 2, the code this table gives Eccentralized.
        /// </summary>
        private static readonly Dictionary<TubingSectionPositionType, Int32> CasingPositionMap = new Dictionary<TubingSectionPositionType, Int32>
        {
            { TubingSectionPositionType.Centralized, 1 },
            { TubingSectionPositionType.Eccentralized, 2 },
            { TubingSectionPositionType.StandOff, 3 },
            { TubingSectionPositionType.Collar, 4 }
        };
        /// <summary>
        /// Supplies the coefficient rows; it is not called in the constructor but on the first read
        /// of _coefficients, and only once per instance after that.
        /// </summary>
        private readonly Func<IEnumerable<Coefficient>> _coefficientsGetter;
        /// <summary>
        /// Backing store for _coefficients; it stays null until the first gun message is built.
        /// </summary>
        private Dictionary<Int32, Double[]> internalCoefficients;
        /// <summary>
        /// Set by each RunAsync call and read by OnOperationFinished to close the metrics entry, so
        /// a later call overwrites the task of an earlier one.
        /// </summary>
        private Task<Guid> _operationAppMetricsTask;
        /// <summary>
        /// Lazily builds a table keyed by CoefficientId, each value a 12-element array that
        /// Misc.Coefficients receives unchanged.
        /// </summary>
        private Dictionary<Int32, Double[]> _coefficients
        {
            get
            {
                // The field is assigned before the loop, so the Add calls below read back this
                // same dictionary through the getter instead of re-entering the build.
                if (internalCoefficients == null)
                {
                    internalCoefficients = new Dictionary<Int32, Double[]>();
                    var coefficients = _coefficientsGetter();
                    foreach (Coefficient coefficient in coefficients)
                    {
                        // Array layout is PenA to PenF in slots 0 to 5, then EHA to EHF in slots 6
                        // to 11; a null field becomes NaN. A CoefficientId that appears twice
                        // makes Dictionary.Add throw ArgumentException.
                        _coefficients.Add(coefficient.CoefficientId, new Double[12]
                        {
                            coefficient.PenA ?? Double.NaN, coefficient.PenB ?? Double.NaN, coefficient.PenC ?? Double.NaN, coefficient.PenD ?? Double.NaN,
                            coefficient.PenE ?? Double.NaN, coefficient.PenF ?? Double.NaN, coefficient.EHA ?? Double.NaN, coefficient.EHB ?? Double.NaN,
                            coefficient.EHC ?? Double.NaN, coefficient.EHD ?? Double.NaN, coefficient.EHE ?? Double.NaN, coefficient.EHF ?? Double.NaN
                        });
                    }
                }
                return internalCoefficients;
            }
        }
        #endregion AttributesPrivate

        #region Constructor
        /// <summary>
        /// Keeps the delegate only; no coefficient data is read until
        /// PopulateMessageWithGunSystemData first needs it.
        /// </summary>
        public PerforationAnalysisOperationService(Func<IEnumerable<Coefficient>> coefficientsGetter)
        {
            _coefficientsGetter = coefficientsGetter;
        }

        #endregion Constructor
        #region EngineServicePublicMethods

        /// <summary>
        /// Formats one gun's request and result as a multi-line text report that RunAsync splits
        /// into log lines. With no engine errors, it dumps every input group and then every output
        /// array; otherwise it lists only the error codes and messages.
        /// </summary>
        private String SPANResultsToString(SPANRequestMessage input, ISPANResult results)
        {
            var stringBuilder = new StringBuilder();
            // The error list decides the branch: when the engine reports any error, none of the
            // result arrays are printed.
            if (!results.ErrorMessage.items.Any())
            {
                // The number of casings is taken from the count of per-casing averages and the
                // number of shots from GunAngles; together they give the shape of the flat
                // CasingEntranceHoleDiameter array printed further down.
                Int32 nbCasings = results.AverageCasingEntranceHoleDiameter.Count();
                Int32 nbGun = results.GunAngles.Count();

                stringBuilder.AppendLine(":: INPUT ::");
                stringBuilder.AppendLine("----------------------------------");
                GunData gunData = input.Gun;
                stringBuilder.AppendLine("-- Gun Data --");
                stringBuilder.AppendLine(string.Format(" GunDiameter                       : {0}", gunData.GunDiameter));
                stringBuilder.AppendLine(string.Format(" GunWebThickness                   : {0}", gunData.GunWebThickness));
                stringBuilder.AppendLine(string.Format(" ChargeNumber                      : {0}", gunData.ChargeNumber));
                stringBuilder.AppendLine(string.Format(" GunPosition                       : {0}", gunData.GunPosition));
                stringBuilder.AppendLine(string.Format(" GunStandoff                       : {0}", gunData.GunStandoff));
                stringBuilder.AppendLine(string.Format(" GunScallopDepth                   : {0}", gunData.GunScallopDepth));
                stringBuilder.AppendLine(string.Format(" ExplosiveType                     : {0}", gunData.ExplosiveType));
                stringBuilder.AppendLine(string.Format(" ExplosiveMass                     : {0}", gunData.ExplosiveMass));
                stringBuilder.AppendLine(string.Format(" ReferenceAlpha                    : {0}", gunData.ReferenceAlpha));
                stringBuilder.AppendLine(string.Format(" LinerType                         : {0}", gunData.LinerType));
                stringBuilder.AppendLine(string.Format(" PenetrationModelIndex             : {0}", gunData.PenetrationModelIndex));
                stringBuilder.AppendLine(string.Format(" ReferenceDOP                      : {0}", gunData.ReferenceDOP));
                stringBuilder.AppendLine(string.Format(" SectionITotalPenetration          : {0}", gunData.SectionITotalPenetration));
                stringBuilder.AppendLine(string.Format(" ChargeDiameter                    : {0}", gunData.ChargeDiameter));
                stringBuilder.AppendLine(string.Format(" SectionIStandoff                  : {0}", gunData.SectionIStandoff));
                stringBuilder.AppendLine(string.Format(" SectionICasingThickness           : {0}", gunData.SectionICasingThickness));
                stringBuilder.AppendLine(string.Format(" EntranceHoleDiameterZeroStandoff  : {0}", gunData.EntranceHoleDiameterZeroStandoff));
                stringBuilder.AppendLine(string.Format(" SectionIEntranceHoleDiameter      : {0}", gunData.SectionIEntranceHoleDiameter));
                stringBuilder.AppendLine(string.Format(" APITestEdition                    : {0}", gunData.APITestEdition));
                stringBuilder.AppendLine(string.Format(" ShotDensity                       : {0}", gunData.ShotDensity));
                stringBuilder.AppendLine();
                // The index printed next to each casing is its position in input.Casings, the same
                // order the engine received.
                IList<TubularData> casingData = input.Casings;
                Int32 i = 0;
                stringBuilder.AppendLine("-- Tubular Data --");
                foreach (TubularData casing in casingData)
                {
                    stringBuilder.AppendLine(string.Format(" Casing {0}", i));
                    stringBuilder.AppendLine(string.Format("  Casing Name             : {0}", casing.Name));
                    stringBuilder.AppendLine(string.Format("  CasingOuterDiameter     : {0}", casing.CasingOuterDiameter));
                    stringBuilder.AppendLine(string.Format("  CasingInnerDiameter     : {0}", casing.CasingInnerDiameter));
                    stringBuilder.AppendLine(string.Format("  AnnulusMaterialDensity  : {0}", casing.AnnulusMaterialDensity));
                    stringBuilder.AppendLine(string.Format("  CasingWeight            : {0}", casing.CasingWeight));
                    stringBuilder.AppendLine(string.Format("  CasingPosition          : {0}", casing.CasingPosition));
                    stringBuilder.AppendLine(string.Format("  CasingStandoff          : {0}", casing.CasingStandoff));
                    stringBuilder.AppendLine(string.Format("  CasingGrade             : {0}", casing.CasingGrade));
                    stringBuilder.AppendLine(string.Format("  CasingCollarDiameter    : {0}", casing.CasingCollarDiameter));
                    i++;
                }
                stringBuilder.AppendLine();
                RockData rockData = input.Rock;
                stringBuilder.AppendLine("-- Rock Data --");
                stringBuilder.AppendLine(string.Format(" FormationFluidType    : {0}", rockData.FormationFluidType));
                stringBuilder.AppendLine(string.Format(" OverburdenStress      : {0}", rockData.OverburdenStress));
                stringBuilder.AppendLine(string.Format(" PorePressure          : {0}", rockData.PorePressure));
                stringBuilder.AppendLine(string.Format(" Porosity              : {0}", rockData.Porosity));
                stringBuilder.AppendLine(string.Format(" RockType              : {0}", rockData.RockType));
                stringBuilder.AppendLine(string.Format(" UCS                   : {0}", rockData.UCS));
                stringBuilder.AppendLine(string.Format(" BulkDensity           : {0}", rockData.BulkDensity));
                stringBuilder.AppendLine();
                MiscData miscData = input.Misc;
                stringBuilder.AppendLine("-- Misc Data --");
                stringBuilder.AppendLine(string.Format(" GunOffsetAngle                  : {0}", miscData.GunOffsetAngle));
                stringBuilder.AppendLine(string.Format(" AnalysisType                    : {0}", miscData.AnalysisType));
                stringBuilder.AppendLine(string.Format(" API19BtoRP43                    : {0}", miscData.API19BtoRP43));
                stringBuilder.AppendLine(string.Format(" PenetrationModel                : {0}", miscData.PenetrationModel));
                stringBuilder.AppendLine(string.Format(" PhaseAngleCode                  : {0}", miscData.PhaseAngleCode));
                stringBuilder.AppendLine(string.Format(" ModifiedAPIEntranceHoleDiameter : {0}", miscData.ModifiedAPIEntranceHoleDiameter));
                stringBuilder.AppendLine(string.Format(" ModifiedAPIPenetration          : {0}", miscData.ModifiedAPIPenetration));
                stringBuilder.AppendLine(string.Format(" NumberOfCasings                 : {0}", miscData.NumberOfCasings));
                stringBuilder.AppendLine(string.Format(" Open Perforation percent        : {0}", miscData.OpenPerforationPercent));
                stringBuilder.AppendLine();
                WellData wellData = input.Well;
                stringBuilder.AppendLine("-- Well Data --");
                stringBuilder.AppendLine(string.Format(" WellDiameter      : {0}", wellData.WellDiameter));
                stringBuilder.AppendLine(string.Format(" WellFluidDensity  : {0}", wellData.WellFluidDensity));
                stringBuilder.AppendLine();

                stringBuilder.AppendLine(":: OUTPUT ::");
                stringBuilder.AppendLine("----------------------------------");
                // Each per-shot array and its average are printed in turn, each block closed by a
                // dashed separator.
                foreach (double angle in results.GunAngles)
                {
                    stringBuilder.AppendFormat("Angle ::  {0}", angle);
                    stringBuilder.AppendLine();
                }
                stringBuilder.AppendLine("----------------------------------");

                foreach (double coefficient in results.Coefficients)
                {
                    stringBuilder.AppendFormat("Coefficient ::  {0}", coefficient);
                    stringBuilder.AppendLine();
                }
                stringBuilder.AppendLine("----------------------------------");

                foreach (String casingName in results.CasingNames)
                {
                    stringBuilder.AppendFormat("Casing Name ::  {0}", casingName);
                    stringBuilder.AppendLine();
                }

                stringBuilder.AppendLine("----------------------------------");

                foreach (double totPenetration in results.TotalPenetration)
                {
                    stringBuilder.AppendFormat("Total Penetration ::  {0}", totPenetration);
                    stringBuilder.AppendLine();
                }

                stringBuilder.AppendLine("----------------------------------");
                stringBuilder.AppendFormat("Total Penetration Avg ::  {0}", results.AverageTotalPenetration);
                stringBuilder.AppendLine();

                stringBuilder.AppendLine("----------------------------------");
                // CasingEntranceHoleDiameter is flat, casing-major: casing c, shot g sits at c *
                // nbGun + g. With 2 casings and 3 angles, the row for casing 1 prints indices 3, 4
                // and 5.
                for (int casingIdx = 0; casingIdx < nbCasings; casingIdx++)
                {
                    int offset = casingIdx * nbGun;
                    stringBuilder.AppendFormat("CasingEntranceHoleDiameter[{0}] ::  ", casingIdx);
                    for (int gunIdx = 0; gunIdx < nbGun; gunIdx++)
                    {
                        stringBuilder.AppendFormat("{0}   ", results.CasingEntranceHoleDiameter[offset + gunIdx]);
                    }
                    stringBuilder.AppendLine();
                }
                stringBuilder.AppendLine("----------------------------------");

                foreach (double holediaAverage in results.AverageCasingEntranceHoleDiameter)
                {
                    stringBuilder.AppendFormat("Casing Entrance Hole Diameter Avg::  {0}", holediaAverage);
                    stringBuilder.AppendLine();
                }

                stringBuilder.AppendLine("----------------------------------");
                foreach (double cc in results.ChargeClearance)
                {
                    stringBuilder.AppendFormat("Charge Clearance ::  {0}", cc);
                    stringBuilder.AppendLine();
                }

                stringBuilder.AppendLine("----------------------------------");
                stringBuilder.AppendFormat("Charge Clearance Avg ::  {0}", results.AverageChargeClearance);
                stringBuilder.AppendLine();

                stringBuilder.AppendLine("----------------------------------");
                foreach (double fp in results.FormationPenetration)
                {
                    stringBuilder.AppendFormat("Formation Penetration ::  {0}", fp);
                    stringBuilder.AppendLine();
                }

                stringBuilder.AppendLine("----------------------------------");
                stringBuilder.AppendFormat("Formation Penetration Avg ::  {0}", results.AverageFormationPenetration);
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("----------------------------------");

                foreach (double fd in results.FormationDiameter)
                {
                    stringBuilder.AppendFormat("Formation Diameter ::  {0}", fd);
                    stringBuilder.AppendLine();
                }
                stringBuilder.AppendLine("----------------------------------");
                stringBuilder.AppendFormat("Formation Diameter Avg ::  {0}", results.AverageFormationDiameter);
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("----------------------------------");

                foreach (double fta in results.FormationTunnelArea)
                {
                    stringBuilder.AppendFormat("Formation Tunnel Area ::  {0}", fta);
                    stringBuilder.AppendLine();
                }
                stringBuilder.AppendLine("----------------------------------");
                stringBuilder.AppendFormat("Formation Tunnel Area Avg ::  {0}", results.AverageFormationTunnelArea);
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("----------------------------------");

                foreach (double ftv in results.FormationTunnelVolume)
                {
                    stringBuilder.AppendFormat("Formation Tunnel Volume ::  {0}", ftv);
                    stringBuilder.AppendLine();
                }
                stringBuilder.AppendLine("----------------------------------");
                stringBuilder.AppendFormat("Formation Tunnel Volume Avg ::  {0}", results.AverageFormationTunnelVolume);
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("----------------------------------");

                foreach (double aof in results.AreaOpenToFlow)
                {
                    stringBuilder.AppendFormat("Area Open To Flow ::  {0}", aof);
                    stringBuilder.AppendLine();
                }
                stringBuilder.AppendLine("----------------------------------");
                foreach (double rcs in results.RemainingCasingStrength)
                {
                    stringBuilder.AppendFormat("Remaining Casing Strength ::  {0}", rcs);
                    stringBuilder.AppendLine();
                }    
                stringBuilder.AppendLine("----------------------------------");
            }
            else
            {
                stringBuilder.AppendLine("----------------------------------");
                // Each engine error is framed by its own separator lines and shows its code and
                // message.
                foreach (SpanErrorMessageItem message in results.ErrorMessage.items)
                {
                    stringBuilder.AppendLine("----------------------------------");
                    stringBuilder.AppendFormat("SPAN Calculation Error - [{0}] - {1}", message.code, message.message);
                    stringBuilder.AppendLine();
                    stringBuilder.AppendLine("----------------------------------");
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds the request for one gun. Casing, rock, misc and well data come from the operation
        /// and are scaled from SI to engine units using the converters' factors at 1.0. The gun
        /// fields and the rest of Misc are then filled by PopulateMessageWithGunSystemData.
        /// </summary>
        public SPANRequestMessage GenerateEngineServiceSPANMessage(PerforationAnalysisOperation operation, PerforationGun gunSystem)
        {
            var BoreholeFluidDensity = operation.BoreholeFluidDensity;
            var BoreholeDiameter = operation.BoreholeDiameter;
            // The array must hold at least one section: with none, n is 0 and reading index n - 1
            // below throws IndexOutOfRangeException.
            var OrderedPositionedTubingSectionsExcludingOpenHole = operation.OrderedPositionedTubingSectionsExcludingOpenHole.ToArray();
            const Double LinearDensityConversionFactor = 0.001;   // Kilogram per meter -> Tonne to meter
            // Each converter is called once on 1.0 to get a plain multiplier, which is then
            // applied to every value of that kind.
            var massConversion = UnitConverterFactory.GetSIToEngine("Mass");
            var lengthConversion = UnitConverterFactory.GetSIToEngine("Length");
            var shortLengthConversion = UnitConverterFactory.GetSIToEngine("Inside_Diameter");
            var pressureConversion = UnitConverterFactory.GetSIToEngine("Pressure");

            // Engine factor for mass per length, found as mass factor divided by length factor;
            // casing weight is multiplied by it.
            var LinearDensityInCoreUnits = massConversion(1.0) / lengthConversion(1.0);
            var smallOuterDiaConversion = shortLengthConversion(1.0);
            var convPressure = pressureConversion(1.0);

            var n = OrderedPositionedTubingSectionsExcludingOpenHole.Length;

            var msg = new SPANRequestMessage();

            msg.Casings = new TubularData[n];
            // The inner diameter of the last section in the ordered array, still in SI, is what
            // GetStandOff receives for the gun.
            var casingInnerDiameter = OrderedPositionedTubingSectionsExcludingOpenHole[n - 1].TubingSection.InnerDiameter;

            for (int i = 0; i < n; i++)
            {
                var positionedSection = OrderedPositionedTubingSectionsExcludingOpenHole[i];
                var section = positionedSection.TubingSection;

                // A section with no TubingSection leaves its slot in msg.Casings null while
                // NumberOfCasings still counts it.
                if (section != null)
                {
                    // Grade
                    int gradeValue;
                    // IsNullOrWhiteSpace is checked first because a null key would make
                    // TryGetValue throw.
                    if (string.IsNullOrWhiteSpace(section.Grade) || !CasingGradeMap.TryGetValue(section.Grade, out gradeValue))
                    {
                        NuLogger.Warn(CoreResourceStrings.Warning_IncompatibleMissingGradeInfo);
                        gradeValue = 5;
                    }

                    // Position
                    int posValue;
                    if (!CasingPositionMap.TryGetValue(positionedSection.PositionType, out posValue))
                    {
                        NuLogger.Warn(CoreResourceStrings.Warning_IncompatibleMissingPositionInfo);
                        posValue = 2;
                    }

                    double standoff, collarDiameter;

                    // A collar position sends the collar OD and zero standoff; any other position
                    // sends its standoff, with NaN read as 0.0, and zero collar diameter.
                    if (positionedSection.PositionType == TubingSectionPositionType.Collar)
                    {
                        standoff = 0.0;
                        collarDiameter = positionedSection.CollarOD;
                    }
                    else
                    {
                        standoff = Double.IsNaN(positionedSection.StandOff) ? 0.0 : positionedSection.StandOff;
                        collarDiameter = 0.0;
                    }

                    // Casings
                    msg.Casings[i] = new TubularData()
                    {
                        Name = section.Name,
                        CasingOuterDiameter = section.GetOuterDiameter() * smallOuterDiaConversion,
                        CasingInnerDiameter = section.InnerDiameter * smallOuterDiaConversion,
                        AnnulusMaterialDensity = section.GetAnnulusMaterialDensity(operation.PerforationDepth) * LinearDensityConversionFactor,
                        CasingWeight = section.GetWeight() * LinearDensityInCoreUnits,
                        CasingPosition = posValue,
                        CasingStandoff = standoff * smallOuterDiaConversion,
                        CasingGrade = gradeValue,
                        CasingCollarDiameter = collarDiameter * smallOuterDiaConversion
                    };
                }
            }

            // Rock Data
            msg.Rock = new RockData()
            {
                FormationFluidType = (Int32)operation.FormationFluidType,
                OverburdenStress = operation.OperationVerticalStress * convPressure,
                PorePressure = operation.PorePressure * convPressure,
                Porosity = operation.Porosity * 100.0,         // %
                RockType = (Int32)operation.RockType,
                UCS = operation.RockStrength * convPressure,
                BulkDensity = operation.BulkDensity * LinearDensityConversionFactor
            };

            // Misc Data
            msg.Misc = new MiscData()
            {
                AnalysisType = 1, // fixed
                NumberOfCasings = n,
                DiagnosticFlags = 0, //fixed
            };

            // Well Data
            msg.Well = new WellData()
            {
                WellDiameter = BoreholeDiameter * smallOuterDiaConversion,
                WellFluidDensity = BoreholeFluidDensity * LinearDensityConversionFactor
            };

            // Passed as the gun's reference diameter for standoff; it is the SI value, not the
            // converted one.
            PopulateMessageWithGunSystemData(msg, gunSystem, casingInnerDiameter);

            return msg;
        }

        // Method that will do the heavy lifting of populating the SPAN msg with Gun System data
        private void PopulateMessageWithGunSystemData(SPANRequestMessage msg, PerforationGun gunSystem, double innerCasingId = 0)
        {
            // The length factor times this constant forms mysmallconvfac, which scales the gun
            // lengths; AddPerforationAnalysisDataIntoResultService divides GunStandoff by the same
            // product to undo it.
            const Double convFactor = 12.0;
            const Double convKgTolbConvFactor = 1000.0;
            const Double feetToMeterFactor = 0.3048;
            const Double radianToDegreeFactor = 180.0 / Math.PI;

            // Misc must already exist on msg, because the Misc fields below are assigned on it
            // rather than on a new object.
            var lengthConversion = UnitConverterFactory.GetSIToEngine("Length");
            var mysmallconvfac = lengthConversion(1.0) * convFactor;

            // Gun System
            msg.Gun = new GunData()
            {
                GunDiameter = gunSystem.Diameter * mysmallconvfac,
                GunWebThickness = gunSystem.WebThickness * mysmallconvfac,
                ChargeNumber = gunSystem.ChargeNo,
                GunPosition = (Int32)gunSystem.PositionType,
                GunStandoff = gunSystem.GetStandOff(innerCasingId) * mysmallconvfac,
                GunScallopDepth = gunSystem.ScallopDepth * mysmallconvfac,
                ExplosiveType = gunSystem.ChargeExplosiveCode,
                ExplosiveMass = gunSystem.ChargeExplosiveMass * convKgTolbConvFactor,
                ReferenceAlpha = gunSystem.ReferenceAlpha,
                LinerType = gunSystem.ChargeLiner,
                PenetrationModelIndex = (Int32)gunSystem.PenetrationModelOptions,
                ReferenceDOP = gunSystem.ReferenceDOP * mysmallconvfac,
                SectionITotalPenetration = gunSystem.SectionITotalPenetration * mysmallconvfac,
                ChargeDiameter = gunSystem.ChargeDiameter * 1000.0,
                SectionIStandoff = gunSystem.SectionIStandOff * mysmallconvfac,
                SectionICasingThickness = gunSystem.SectionICasingThickness * mysmallconvfac,
                EntranceHoleDiameterZeroStandoff = gunSystem.EntranceHoleDiameterZeroStandoff * mysmallconvfac,
                SectionIEntranceHoleDiameter = gunSystem.SectionIEntranceHoleDiameter * mysmallconvfac,
                APITestEdition = GetAPITestEdition(gunSystem),
                ShotDensity = gunSystem.ShotDensity * feetToMeterFactor
            };

            // Misc
            msg.Misc.GunOffsetAngle = Math.Min(gunSystem.OffsetAngle * radianToDegreeFactor, 359.0);
            // The engine receives the gun's value plus one, so a gun value of 0.0 goes out as 1.0.
            msg.Misc.API19BtoRP43 = gunSystem.API19BToRP43 + 1.0;
            // Enum values are cast to their integer codes for the engine, as are GunPosition and
            // PenetrationModelIndex above.
            msg.Misc.PenetrationModel = (Int32)gunSystem.PenetrationModelType;
            msg.Misc.PhaseAngleCode = (Int32)gunSystem.PhaseAngleType;
            msg.Misc.ModifiedAPIEntranceHoleDiameter = gunSystem.ModifiedAPIEntranceHoleDiameter * mysmallconvfac;
            msg.Misc.ModifiedAPIPenetration = gunSystem.ModifiedAPIPenetration * mysmallconvfac;
            // The fraction is turned into a percentage, so 0.75 is sent as 75.
            msg.Misc.OpenPerforationPercent = gunSystem.OpenPerforations * 100.0;
            // A CoefficientID missing from the table sends twelve zeros, unlike stored rows, whose
            // missing fields are NaN.
            msg.Misc.Coefficients = (_coefficients.ContainsKey(gunSystem.CoefficientID) ? _coefficients[gunSystem.CoefficientID] : new double[12]);
        }

        /// <summary>
        /// Returns the gun's APITestEdition code only when the model is ModifiedAPI2, API19BToRP43
        /// is greater than zero and UseAPI19BToRP43 is set; otherwise 0. A NaN ratio fails the
        /// comparison and also gives 0.
        /// </summary>
        private Int32 GetAPITestEdition(PerforationGun gun)
        {
            if (gun.PenetrationModelType != PenetrationModelType.ModifiedAPI2 || !(gun.API19BToRP43 > 0) || !gun.UseAPI19BToRP43)
                return 0;

            return (Int32)gun.APITestEdition;
        }
        #endregion EngineService Methods

        #region IOperationServiceMethods

        /// <summary>
        /// Starts the run and returns at once with the background task. When the operation is not a
        /// PerforationAnalysisOperation, it returns a finished task and raises no events.
        /// </summary>
        public Task RunAsync(RunOperationParameters parameters)
        {
            var perfOperation = parameters.Operation as PerforationAnalysisOperation;
            // The metrics entry is opened before the type check, so it is started for every call.
            _operationAppMetricsTask = OperationServiceAppMetrics.LogOperationStarted(perfOperation);

            // Both lists are filled inside the task, one entry per gun in the same order, and
            // passed whole to OnOperationFinished; each index pairs a result with its input.
            List<ISPANResult> allResults = new List<ISPANResult>();
            List<SPANRequestMessage> allInputs = new List<SPANRequestMessage>();
            if (perfOperation != null)
            {
                // Task.Run unwraps the async lambda, so the returned task and the continuation
                // see the whole run, including faults thrown after an await.
                var task = Task.Run(async () =>
                {
                    String gunCatalogVersionString = String.Format("Gun catalog version no: {0}", perfOperation.CatalogVersionNo);
                    OnEngineLogReceived(this, new OperationLogDataEventArgs(parameters.Operation.OperationID, gunCatalogVersionString));

                    // Guns are handled one after another, each awaited before the next, ordered by
                    // DurableId.Instance; AddPerforationAnalysisDataIntoResultService relies on
                    // that same order to pair guns with results by index.
                    foreach (var gunSystem in perfOperation.Guns.OrderBy(x => x.DurableId.Instance))
                    {
                        var t = await CalculateSPANInternal(perfOperation, gunSystem);
                        var a = t.Item1;
                        var b = t.Item2;
                        allResults.Add(b);
                        allInputs.Add(a);
                        // The report is split into lines so that each one reaches
                        // EngineLogReceived as its own event.
                        string str = SPANResultsToString(a, b);
                        using (StringReader reader = new StringReader(str))
                        {
                            string line = reader.ReadLine();
                            while (line != null)
                            {
                                OnEngineLogReceived(this, new OperationLogDataEventArgs(parameters.Operation.OperationID, line));
                                line = reader.ReadLine();
                            }
                        }
                    }

                    // Success is reported only after every gun has a result; a throw from any gun
                    // skips this and leads to the continuation below.
                    OnOperationFinished(parameters.Operation, allResults, allInputs, parameters.OperationId);
                })
                .ContinueWith(antecendent =>
                {
                    // A faulted run reports completion with null lists, which OnOperationFinished
                    // treats as failure. The continuation runs whether or not the task faulted,
                    // but does nothing on success.
                    if (antecendent.Exception != null)
                        OnOperationFinished(parameters.Operation, null, null, parameters.OperationId);
                });

                return task;
            }
            return TaskDone.Done;
        }

        /// <summary>
        /// Runs the engine for one gun and returns the request together with its result. Errors in
        /// the result do not throw; each is logged through EngineMessageLogger and the result is
        /// still returned.
        /// </summary>
        private async Task<Tuple<SPANRequestMessage, ISPANResult>> CalculateSPANInternal(PerforationAnalysisOperation operation, PerforationGun gunSystem)
        {
            var spanMessage = GenerateEngineServiceSPANMessage(operation, gunSystem);

            // Both the engine service handler and the SPAN service are awaited per gun, so each
            // gun gets its own SPAN service instance.
            var engineService = await ServiceDirectory.GetService<IEngineServiceClient>().EngineServiceHandler;
            var spanService = await engineService.GetSPANService();
            ISPANResult results;
            try
            {
                results = await spanService.Calculate(spanMessage);
                foreach (var message in results.ErrorMessage.items)
                {
                    EngineMessageLogger.LogMessage(message.code, CoreResourceStrings.SPAN_Calculation, message.message);
                }
            }
            finally
            {
                // Terminate runs even when Calculate throws, so the SPAN service is released on
                // every path before the exception propagates.
                spanService.Terminate();
            }
            return new Tuple<SPANRequestMessage, ISPANResult>(spanMessage, results);
        }
        /// <summary>
        /// Returns true without touching the running task; a run that has started goes on to
        /// completion.
        /// </summary>
        public Boolean Stop(IOperationExtension operation)
        {
            return true;
        }

        public void Restart(IOperationExtension operation, EngineSettings engineSettings)
        {
        }

        public void Close()
        {
        }

        #endregion IOperationServiceMethods

        #region Event Publishers
        protected void OnEngineMessageReceived(OperationMessagesEventArgs e)
        {
            if (OperationMessageReceived != null)
                OperationMessageReceived(this, e);
        }
        /// <summary>
        /// Closes a run. It always creates a fresh TaskExecution; with both lists present it stores
        /// the results and marks success with code 0, otherwise it marks failure with code -1, then
        /// raises OperationFinished and closes the metrics entry.
        /// </summary>
        private void OnOperationFinished(IOperationExtension operation, List<ISPANResult> allResults, List<SPANRequestMessage> allInputs, Guid opId)
        {
            var perfOperation = operation as PerforationAnalysisOperation;
            TaskExecution taskExecution = CreateNewResult(operation);
            IResultService resultService = ServiceDirectory.GetService<IResultService>();
            OperationStatus status;
            if ((allResults != null) && (allInputs != null))
            {
                status = new OperationStatus(true, 0, string.Empty,
                    taskExecution, perfOperation, opId);
                // Results are written to the result service before the status is set to succeeded,
                // so a throw here leaves the execution in its running state.
                AddPerforationAnalysisDataIntoResultService(taskExecution, operation, resultService, allResults, allInputs);
                TaskExecution.ChangeTaskExecutionStatus(taskExecution, ResultStatus.statusSucceeded);
            }
            else
            {
                status = new OperationStatus(false, -1, "test Error",
                    taskExecution, perfOperation, opId);
                TaskExecution.ChangeTaskExecutionStatus(taskExecution, ResultStatus.statusFailed);
            }

                OperationFinished(this, new OperationStatusEventArgs(status));
            // Uses the task stored by the latest RunAsync call on this instance.
            OperationServiceAppMetrics.LogOperationFinished(_operationAppMetricsTask);
        }
        private void OnOperationProgress(object sender, OperationProgressEventArgs operationStatusEventArgs)
        {
            OperationProgress(sender, operationStatusEventArgs);
        }

        private void OnEngineLogReceived(object sender, OperationLogDataEventArgs operationStatusEventArgs)
        {
            EngineLogReceived(sender, operationStatusEventArgs);
        }

        #endregion Event Publishers

        // This method creates a new Task result of specific type for every operation(irrespective of whether the operation is create, edit or rerun)
        private TaskExecution CreateNewResult(IOperationExtension operation)
        {
            Study study = operation.Study;
            string type = OperationHelper.GetResultType(operation);

            string result_reference = OperationHelper.GetOperationIdForResult(operation);
            TaskExecutionAccessor.QueryCriteria qc = new TaskExecutionAccessor.QueryCriteria()
            {
                Study = study,
                Type = type,
                ConfigurationReference = result_reference
            };
            // FirstOrDefault means only the first match is deleted; when there is none, nothing is
            // deleted and a new result is still created.
            TaskExecution previousTaskResult = operation.DataSource.Query<TaskExecution>(qc).FirstOrDefault();
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                //Check if previous version of same result is there and delete that result.
                if (previousTaskResult != null)
                {
                    //Safe way to delete
                    transaction.Lock(previousTaskResult);
                    FacadeAccessor.Delete(previousTaskResult);
                }

                //create new result
                TaskExecution result = study.CreateTaskExecution(operation.Name, type, operation.Description, new INuIdentifiable[] { operation.Context });
                result.ConfigurationReference = result_reference;
                // Insert and update dates are set to the same local time.
                result.InsertDate = result.UpdateDate = DateTime.Now;
                result.Status = ResultStatus.statusRunning.ToString();
                // The commit is reached only on the normal path; a throw before it leaves the
                // using block without committing.
                transaction.Commit();
                return result;
            }
        }

        #region PerforationAnalysisGenerateSummaryTask
        /// <summary>
        /// Supplies skin values for a fixed fluid mode by passing the model and overrides on to the
        /// engine's Darcy skin calculation.
        /// </summary>
        public class SkinValuesProvider : ISkinValuesProvider
        {
            FluidMode fluidMode;

            public SkinValuesProvider(FluidMode fluidMode)
            {
                this.fluidMode = fluidMode;
            }

            public ISkinValues GetSkinValues(CompletionModel compModel, IPerforationSkinOverrides overrides)
            {
                // A model that is not a DarcyCompletionModel is passed on as null.
                var darcyModel = compModel as DarcyCompletionModel;
                var engineService = ServiceDirectory.GetService<IEngineCompletionCalculationProvider>();
                return engineService.CalculateDarcySkin(darcyModel, fluidMode, overrides);
            }
        }

        /// <summary>
        /// Hands each gun's result to a PerforationAnalysisGunResultGenerator, pairing gun and
        /// result by position, then writes one summary for the whole operation. The context must be
        /// a WellHead for the fluid type lookup to work.
        /// </summary>
        private void AddPerforationAnalysisDataIntoResultService(TaskExecution taskExecution, IOperation operation, IResultService resultService, IList<ISPANResult> allSPANresult, IEnumerable<SPANRequestMessage> allInputs)
        {
            const Double convSnglStgFac = 12.0;
            var lengthConversion = UnitConverterFactory.GetSIToEngine("Length");
            var mysmallconvfac = lengthConversion(1.0) * convSnglStgFac;

            PerforationAnalysisOperation perfOperation = operation as PerforationAnalysisOperation;
            var well = perfOperation.Context as WellHead;
            // A well that belongs to a network uses the network's model; otherwise it uses its
            // own, and that model's FluidType is given to every gun's skin calculation.
            var model = well.Network != null ? well.Network.Model : well.Model;

            var skinValuesProvider = new SkinValuesProvider(model.FluidType);
            var inputArray = allInputs.ToArray();
            // Uses the same DurableId.Instance order as RunAsync, so idx points each gun at its
            // own request and result.
            var guns = perfOperation.Guns.OrderBy(x => x.DurableId.Instance);
            int idx = 0;
            foreach (var gun in guns)
            {
                // Dividing by the product used when the message was built recovers the SI value
                // that GetStandOff returned for this gun, and it is passed on as innerCasingId.
                // For example, with a length factor of 1.0, the product is 12, so a GunStandoff of
                // 0.6 gives 0.05.
                var innerCasingId = inputArray[idx].Gun.GunStandoff / mysmallconvfac; ;
                PerforationAnalysisGunResultGenerator mytask = new PerforationAnalysisGunResultGenerator(gun, allSPANresult[idx], perfOperation, skinValuesProvider, innerCasingId);
                mytask.Generate(resultService, taskExecution);
                idx++;
            }

            // The summary is generated after every per-gun result, so it is written last into the
            // same TaskExecution.
            PerforationAnalysisSummaryResultGenerator resultGenerator = new PerforationAnalysisSummaryResultGenerator(perfOperation);
            resultGenerator.Generate(resultService, taskExecution);
        }
        #endregion
    }
}

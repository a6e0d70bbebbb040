/*
 * Collects the inputs of a gas-lift design operation into one stored result, so they can be shown
 * next to that operation's outputs. The constructor checks the operation's type, gets the result
 * service and sets up a depth-ordered query over the perforation boundary conditions.
 * GenerateInputResults then runs eight section builders in a fixed order. Each builder appends
 * scalar data items to one shared list, and the finished list is handed to the result service as a
 * single result. Each section adds only the rows that fit the operation's chosen options, and the
 * section order sets the item order in the stored result.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Use one instance per result. The item list is never cleared, so calling GenerateInputResults
    /// a second time appends a second copy of every row before a second CreateResult call.
    /// </summary>
    public class GasliftDesignInputsIntoResults
    {
        #region - Fields -

        /// <summary>
        /// The operation being described. The constructor guarantees it is non-null, so the section
        /// builders read its members without null checks.
        /// </summary>
        private readonly GLDesignOperation _glDesignOperation;
        private readonly IResultService _resultService;
        /// <summary>
        /// Task execution passed in by the caller. It is stored only so it can be handed to
        /// CreateResult when the result is stored.
        /// </summary>
        private readonly TaskExecution _resultTaskExec;

        /// <summary>
        /// Shared accumulator filled by the Add*Entry helpers. Its insertion order follows the
        /// order of the section calls in GenerateInputResults.
        /// </summary>
        private readonly List<DataItem> _gaslfitDesignInputResult = new List<DataItem>();
        /// <summary>
        /// Used as both the name and the type argument when the result is created.
        /// </summary>
        private const string GASLFDESIGNINPUTRESUKT = "GaslfitDesignInputResult";
        public const string ResultType = "GaslfitDesignInputResults"; 

        #endregion

        #region - Constructors -

        public GasliftDesignInputsIntoResults(IOperation operation, TaskExecution taskExecution)
        {
            // A plain `as` cast gives null both for a null operation and for any other operation
            // type, so the single check below rejects both cases.
            _glDesignOperation = operation as GLDesignOperation;
            if (_glDesignOperation == null)
            {
                throw new ArgumentException(@"Requires the GL_Design operation.");
            }

            // The result service is resolved once and reused by every entry helper and by
            // CreateResult.
            _resultService = global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IResultService>();
            // This is a deferred LINQ query, not a snapshot. It re-reads BoundaryConditions each
            // time it is enumerated, keeps only pairs whose node is a Perforation, and sorts them
            // by ascending depth. For example, perforations at depths 2500 and 1800 yield the 1800
            // pair first.
            ReservoirBoundary = _glDesignOperation.BoundaryConditions.Where(b => b.BoundaryNode is Perforation)
                .OrderBy(b => ((Perforation) b.BoundaryNode).Location.Depth);
            _resultTaskExec = taskExecution;
        }

        #endregion

        #region - Properties - 
        private IEnumerable<BoundaryPair> ReservoirBoundary { get; set; }
        /// <summary>
        /// The shallowest perforation boundary pair, re-evaluated on every read. FirstOrDefault
        /// gives the default BoundaryPair value when no perforation exists.
        /// GenerateBoundaryConditionsData reads its members directly, so the operation needs at
        /// least one perforation boundary.
        /// </summary>
        private BoundaryPair FirstReservoirBoundaryPair
        {
            get
            {
                return ReservoirBoundary.FirstOrDefault();
            }
        }
        #endregion

        #region - Methods -

        /// <summary>
        /// Returns the key unchanged, so the localized label string becomes the data item name.
        /// </summary>
        public static string ResultName(string resource)
        {
            return resource;
        }

        /// <summary>
        /// Builds and stores the input result. The operation's context becomes the single involved
        /// entity. The sections are appended in a fixed order: boundary, injection, calculation,
        /// spacing, safety factors, temperature correction, valve filter, and report header. Any
        /// section that throws, such as an unmapped enum value in a switch, stops the method before
        /// CreateResult runs, so no partial result is stored.
        /// </summary>
        public void GenerateInputResults()
        {
            var involvedEntity = _resultService.CreateInvolvedEntity(_glDesignOperation.Context);
            List<InvolvedEntity> involvedEntities = new List<InvolvedEntity>
            {
                involvedEntity
            };

            GenerateBoundaryConditionsData(InputCategory.BoundaryConditions);
            GenerateInjectionParametersData(InputCategory.InjectionParameters);
            GenerateCalculationOptions(InputCategory.CalculationOptions);
            GenerateSpacingControls(InputCategory.SpacingControl);
            GenerateSafetyFactors(InputCategory.DesignBias);
            GenerateValveTemperatureCorrection(InputCategory.ValveTemperatureCorrection);
            GenerateValveSelectionFilter(InputCategory.ValveSelectionFilter);
            GenerateReportHeader(InputCategory.ReportHeader);


            // The interpolated string has no placeholders, so the name is just the constant. The
            // extra Format arguments have no effect. The accumulated list is passed as the
            // result's data items, and the operation's runtime type is passed as the last
            // argument.
            _resultService.CreateResult(_resultTaskExec,
                                        string.Format($"{GASLFDESIGNINPUTRESUKT}", "", 0),
                                        GASLFDESIGNINPUTRESUKT, "",
                                        "",
                                        involvedEntities.ToArray(),
                                        _gaslfitDesignInputResult,
                                        false,
                                        _glDesignOperation.GetType());
        }

        /// <summary>
        /// Section identifiers. Each maps to a display label through CATEGORY_MAP.
        /// </summary>
        public enum InputCategory
        {
            BoundaryConditions,
            InjectionParameters,
            CalculationOptions,
            SpacingControl,
            DesignBias,
            ValveTemperatureCorrection,
            ValveSelectionFilter,
            ReportHeader,
            /// <summary>
            /// Neither this member nor TemperatureCorrection is in CATEGORY_MAP, so passing either
            /// one to GetResultCategory throws KeyNotFoundException.
            /// </summary>
            InjectionDesignParameters,
            TemperatureCorrection,
            /// <summary>
            /// Alias with the same underlying value as ValveSelectionFilter, so it resolves to the
            /// same map entry and label.
            /// </summary>
            ValveSelectionfilter = ValveSelectionFilter,
        }

        /// <summary>
        /// Maps each of the eight sections used by GenerateInputResults to its localized display
        /// label. Some labels differ from the enum name: DesignBias shows the safety-factors label,
        /// CalculationOptions shows the calculation-basis label, and ReportHeader shows the
        /// report-data label.
        /// </summary>
        private static readonly Dictionary<InputCategory, string> CATEGORY_MAP = 
                        new Dictionary<InputCategory, string>
                        {
                            {InputCategory.BoundaryConditions, CoreStrings.BoundaryConditions },
                            {InputCategory.InjectionParameters, CoreStrings.InjectionParameters_Label },
                            {InputCategory.CalculationOptions, CoreStrings.CalculationBasis_Label },
                            {InputCategory.SpacingControl, CoreStrings.SpacingControl_Label },
                            {InputCategory.DesignBias, CoreStrings.SafetyFactors_Label },
                            {InputCategory.ValveTemperatureCorrection, CoreStrings.ValveTemperatureCorrection_Label },
                            {InputCategory.ValveSelectionFilter, CoreStrings.ValveSelectionFilter_Label },
                            {InputCategory.ReportHeader, CoreStrings.ReportData_Label }
                        };
        /// <summary>
        /// Uses the Dictionary indexer, so a category without an entry throws KeyNotFoundException
        /// rather than returning null.
        /// </summary>
        public static string GetResultCategory(InputCategory category)
        {
            return CATEGORY_MAP[category];
        }

        /// <summary>
        /// Appends one numeric row under the category's label, with the unit name given.
        /// </summary>
        private void AddResultNumberEntry(string key, string unit, double value, InputCategory category)
        {
            var dataItemName = ResultName(key);
            _gaslfitDesignInputResult.Add(
                _resultService.CreateScalarDataItem(dataItemName, DataItemValueType.Number, "", GetResultCategory(category), unit, value));
        }

        /// <summary>
        /// Appends a text row with empty units. The DataItemValueType argument is the same as for
        /// numeric rows, and the string is passed as the value.
        /// </summary>
        private void AddResultStringEntry(string key, string value, InputCategory category)
        {
            var dataItemName = ResultName(key);
            _gaslfitDesignInputResult.Add(
                _resultService.CreateScalarDataItem(dataItemName, DataItemValueType.Number, "", GetResultCategory(category), ResultUnitDom._EMPTYUNITS, value));
        }

        /// <summary>
        /// Stores the flag as the localized Yes or No text instead of a bool. For example, true
        /// becomes CoreStrings.Yes, with empty units.
        /// </summary>
        private void AddResultBooleanEntry(string key, bool value, InputCategory category)
        {
            var dataItemName = ResultName(key);
            string s = value ? CoreStrings.Yes : CoreStrings.No;
            _gaslfitDesignInputResult.Add(
                _resultService.CreateScalarDataItem(dataItemName, DataItemValueType.Number, "", GetResultCategory(category), ResultUnitDom._EMPTYUNITS, s));
        }

        /// <summary>
        /// Report metadata is stored as plain strings. The date is formatted with the system's
        /// short-date format string.
        /// </summary>
        private void GenerateReportHeader(InputCategory category)
        {
            AddResultStringEntry(CoreStrings.Company_Label,
                _glDesignOperation.Company, category);
            AddResultStringEntry(CoreStrings.Well, 
                _glDesignOperation.WellName, category);
            AddResultStringEntry(CoreStrings.Department_Label,
                _glDesignOperation.Department, category);
            AddResultStringEntry(CoreStrings.DesignEngineer_Label,
                _glDesignOperation.DesignEngineer, category);
            AddResultStringEntry(CoreStrings.Field_Label,
                _glDesignOperation.Field, category);
            AddResultStringEntry(CoreStrings.Date_Label,
                _glDesignOperation.ReportDate.ToString(global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.NU_ShortDateFormat), category);
        }

        /// <summary>
        /// Writes two production pressure rows and then the reservoir fluid properties of the
        /// shallowest perforation. The switch decides which quantity was given as input: the static
        /// reservoir pressure or the target liquid rate.
        /// </summary>
        private void GenerateBoundaryConditionsData(InputCategory category)
        {
            AddResultNumberEntry(CoreStrings.OperatingProdPressure_Label,
                UnitNames.UNITNAME__PRESSURE, _glDesignOperation.OutletPressure, category);
            AddResultNumberEntry(CoreStrings.UnloadingProdPressure_Label,
                UnitNames.UNITNAME__PRESSURE, _glDesignOperation.OperatingProdPressure, category);

            // Deferred flag: the target rate row belongs after the fluid properties, so the switch
            // only records the choice here.
            var canSetLiquidRate = false;
            switch (_glDesignOperation.SolutionPointType)
            {
                // When liquid rate is the solution point, the reservoir pressure is an input and
                // is written immediately.
                case SolutionPointType.LiquidProdRate:
                    AddResultNumberEntry(CoreStrings.ReservoirPressureStatic,
                        UnitNames.UNITNAME__PRESSURE, FirstReservoirBoundaryPair.Pressure, category);
                    break;
                // When reservoir pressure is the solution point, the target liquid rate is the
                // input. It is written at the end, after water cut.
                case SolutionPointType.ReservoirPressure:
                    canSetLiquidRate = true;
                    break;
                default:
                    // Any other solution point type aborts generation, so the result is never
                    // stored.
                    throw new ArgumentOutOfRangeException();
            }

            // Temperature, GOR and water cut are always written, and all come from the shallowest
            // perforation pair.
            AddResultNumberEntry(CoreStrings.ReservoirTemperature,
                $@"{UnitNames.UNITNAME__TEMPERATURE}", FirstReservoirBoundaryPair.Temperature, category);
            AddResultNumberEntry(CoreStrings.GOR,
                UnitNames.UNITNAME__GOR, FirstReservoirBoundaryPair.GOR, category);
            AddResultNumberEntry(CoreStrings.WaterCut,
                UnitNames.UNITNAME__PERCENTAGE, FirstReservoirBoundaryPair.WaterCut, category);

            // Example: with SolutionPointType.ReservoirPressure, the rows end with water cut
            // followed by the target production rate, and no static pressure row appears.
            if (canSetLiquidRate)
            {
                AddResultNumberEntry(CoreStrings.TargetProductionRate_Label,
                    UnitNames.UNITNAME__PROD_RATE, _glDesignOperation.LiquidProdRate, category);
            }
        }

        /// <summary>
        /// Uses the enum member name via ToString rather than a localized CoreStrings label, unlike
        /// the other option helpers.
        /// </summary>
        private string GetTempCorrectionType()
        {
            return _glDesignOperation.TopUnloadingTempType.ToString();
        }

        private string GetOtherCorrectionType()
        {
            return _glDesignOperation.OtherUnloadingTempType.ToString();
        }

        /// <summary>
        /// Converts the design method to its localized label. A value outside the three handled
        /// cases throws, which stops the whole result.
        /// </summary>
        private string GetDesignMethodType()
        {
            switch (_glDesignOperation.DesignMethodType)
            {
                case DesignMethodType.IpoSurfaceClose:
                    return CoreStrings.DesignMethodType_IpoSurfaceClose;
                case DesignMethodType.IpoPtMinMax:
                    return CoreStrings.DesignMethodType_IpoPtMinMax;
                case DesignMethodType.PpoDesign:
                    return CoreStrings.DesignMethodType_PpoDesign;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Converts the top valve location option to its localized label. Unhandled values throw.
        /// </summary>
        private string GetValveLocationType()
        {
            switch (_glDesignOperation.TopValveLocationType)
            {
                case TopValveLocationType.LiquidToSurface:
                    return CoreStrings.TopValveLocationType_LiquidToSurface;
                case TopValveLocationType.LiquidLevel:
                    return CoreStrings.TopValveLocationType_LiquidLevel;
                case TopValveLocationType.CalcLiquidLevel:
                    return CoreStrings.TopValveLocationType_CalcLiquidLevel;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Converts the operating valve type to its localized label. This is called only when the
        /// operation allows a choice of operating valve type.
        /// </summary>
        private string GetOperatingValveType()
        {
            switch (_glDesignOperation.OperatingValvesType)
            {
                case OperatingValvesType.Orifice:
                    return CoreStrings.OperatingValvesType_Orifice;
                case OperatingValvesType.IPO:
                    return CoreStrings.OperatingValvesType_IPO;
                case OperatingValvesType.PPO:
                    return CoreStrings.OperatingValvesType_PPO;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Writes the four injection inputs that are always shown, then the gas specific gravity
        /// only when it applies.
        /// </summary>
        private void GenerateInjectionParametersData(InputCategory category)
        {
            AddResultNumberEntry(CoreStrings.OperatingInjPressure_Label,
                UnitNames.UNITNAME__PRESSURE, _glDesignOperation.OperatingInjPressure, category);
            AddResultNumberEntry(CoreStrings.KickoffPressure_Label,
                UnitNames.UNITNAME__PRESSURE, _glDesignOperation.KickoffPressure, category);
            AddResultNumberEntry(CoreStrings.SurfaceGasTemperature_Label,
                UnitNames.UNITNAME__TEMPERATURE, _glDesignOperation.SurfaceGasTemperature, category);
            AddResultNumberEntry(CoreStrings.TargetInjectionGasRateLabel,
                $@"{UnitNames.UNITNAME__GAS_RATE}", _glDesignOperation.TargetInjectionRate, category);
            var wellhead = _glDesignOperation.Producer as WellHead;
            // Short-circuit evaluation keeps the option and fluid checks from running when the
            // producer is not a WellHead. Specific gravity is shown only for an IpoPt gas-lift
            // option on a black-oil model.
            bool showGasSpecificGravity = wellhead != null &&
                                          wellhead.GasLiftInputOption == GasLiftInputOption.IpoPt &&
                                          wellhead.Network.Model.FluidType == FluidMode.fluidBlackOil;
            if (showGasSpecificGravity)
            {
                AddResultNumberEntry(CoreStrings.EquipmentResult_GasSpecificGravity,
                    UnitNames.UNITNAME__DIMENSIONLESS, _glDesignOperation.GasSpecificGravity, category);
            }
        }

        private void GenerateCalculationOptions(InputCategory category)
        {
            // Two-way mapping: every value other than Static gets the friction-elevation label.
            var pressureGradientType = _glDesignOperation.PressureGradientType == PressureGradientType.Static
                ? CoreStrings.PressureGradientType_Static
                : CoreStrings.PressureGradientType_FrictionElevation;
            AddResultStringEntry(CoreStrings.PressureGradientType_Label, pressureGradientType, category);
            AddResultStringEntry(CoreStrings.TopUnloadingTempType_Label, GetTempCorrectionType(), category);
            AddResultStringEntry(CoreStrings.OtherUnloadingTempType_Label, GetOtherCorrectionType(), category);
            AddResultNumberEntry(CoreStrings.MinUnloadingLiquidRate_Label,
                UnitNames.UNITNAME__PROD_RATE, _glDesignOperation.MinUnloadingLiqRate, category);
        }

        /// <summary>
        /// Writes the valve spacing inputs. The liquid-level depth and bracketing rows appear only
        /// when their options make them relevant.
        /// </summary>
        private void GenerateSpacingControls(InputCategory category)
        {
            // Every spacing type other than CurrentSpacing gets the new-spacing label.
            var spacingType = _glDesignOperation.DesignSpacingType == DesignSpacingType.CurrentSpacing
                ? CoreStrings.DesignSpacingType_CurrentSpacing
                : CoreStrings.DesignSpacingType_NewSpacing;
            AddResultStringEntry(CoreStrings.DesignSpacingType_Label, spacingType, category);
            AddResultStringEntry(CoreStrings.DesignMethodType_Label, GetDesignMethodType(), category);
            AddResultStringEntry(CoreStrings.TopValveLocationType_Label, GetValveLocationType(), category);
            // The liquid level top depth is an input only when the top valve is located by a given
            // liquid level.
            if (_glDesignOperation.TopValveLocationType == TopValveLocationType.LiquidLevel)
            {
                AddResultNumberEntry(CoreStrings.LiquidLevelTop_Label,
                    UnitNames.UNITNAME__LENGTH, _glDesignOperation.LiquidLevelTop, category);
            }

            AddResultNumberEntry(CoreStrings.MaxInjectonTVD_Label,
                UnitNames.UNITNAME__LENGTH, _glDesignOperation.MaxInjectonTVD, category);

            // Bracketing applies only to current spacing. The flag row is written for current
            // spacing, and the spacing value only when bracketing is enabled.
            if (_glDesignOperation.DesignSpacingType == DesignSpacingType.CurrentSpacing)
            {
                AddResultBooleanEntry(CoreStrings.EnableBracketingSpacing_Label, 
                    _glDesignOperation.UseBracketingOption, category);
                if (_glDesignOperation.UseBracketingOption)
                {
                    AddResultNumberEntry(CoreStrings.BracketingSpacing_Label,
                        UnitNames.UNITNAME__RELATIVE_LENGTH, _glDesignOperation.BracketingSpacing, category);
                }
            }
            AddResultNumberEntry(CoreStrings.UnloadingGradient_Label,
                UnitNames.UNITNAME__PRESSURE_GRAD, _glDesignOperation.UnloadingGradient, category);
            AddResultNumberEntry(CoreStrings.MinValveInjectionDP_Label,
                UnitNames.UNITNAME__PRESSURE_DELTA, _glDesignOperation.MinValveInjectionDP, category);
            AddResultNumberEntry(CoreStrings.MinValveSpecing_Label,
                UnitNames.UNITNAME__RELATIVE_LENGTH, _glDesignOperation.MinValveSpacing, category);
        }

        /// <summary>
        /// Writes the design-bias rows. Which rows appear depends on the design method, the
        /// transfer factor option and whether the operating valve type can be chosen.
        /// </summary>
        private void GenerateSafetyFactors(InputCategory category)
        {
            // PPO designs add the transfer gradient settings. The offset row is either a
            // percentage or a pressure delta, depending on the transfer gradient type.
            if (_glDesignOperation.DesignMethodType == DesignMethodType.PpoDesign)
            {
                var transferGradientType = _glDesignOperation.TransferGradientType == TransferGradientType.SurfaceOffsetDP
                    ? CoreStrings.TransferGradientType_SurfaceOffsetDP
                    : CoreStrings.TransferGradientType_SurfaceOffset;
                AddResultStringEntry(CoreStrings.TransferGradientType_Label, transferGradientType, category);

                if (_glDesignOperation.TransferGradientType == TransferGradientType.SurfaceOffset)
                {
                    AddResultNumberEntry(CoreStrings.SurfaceOffset_Label,
                        UnitNames.UNITNAME__PERCENTAGE, _glDesignOperation.SurfaceOffset, category);
                }
                else
                {
                    AddResultNumberEntry(CoreStrings.SurfaceOffsetDP_Label,
                        UnitNames.UNITNAME__PRESSURE_DELTA, _glDesignOperation.SurfaceOffsetDP, category);
                }

                var injectionType = _glDesignOperation.TransferGradientDPType ==
                                    TransferGradientDPType.InjectionPressure
                    ? CoreStrings.TransferGradientDPType_InjectionPressure
                    : CoreStrings.TransferGradientDPType_ProductionPressure;
                AddResultStringEntry(CoreStrings.TransferGradientDPType_Label, injectionType, category);

                AddResultNumberEntry(CoreStrings.OperatingValveDP_Label,
                    UnitNames.UNITNAME__PRESSURE_DELTA, _glDesignOperation.OperatingValveDP, category);

                var treatTransferGradientType = _glDesignOperation.TreatTransferGradientType ==
                                    TreatTransferGradientType.ClosingPressure
                    ? CoreStrings.TreatTransferGradientType_ClosingPressure
                    : CoreStrings.TreatTransferGradientType_OpeningPressure;
                AddResultStringEntry(CoreStrings.TreatTransferGradientType_Label, treatTransferGradientType, category);
            }

            // The surface-close pressure delta row depends on the IPO method: a fixed value for
            // surface close, or a minimum for Pt min/max. A PPO design adds neither row.
            if (_glDesignOperation.DesignMethodType == DesignMethodType.IpoSurfaceClose)
            {
                AddResultNumberEntry(CoreStrings.SurfaceClosePD_Label,
                    UnitNames.UNITNAME__PRESSURE_DELTA, _glDesignOperation.SurfaceClosePD, category);
            }
            else if (_glDesignOperation.DesignMethodType == DesignMethodType.IpoPtMinMax)
            {
                AddResultNumberEntry(CoreStrings.MinSurfaceClosePD_Label,
                    UnitNames.UNITNAME__PRESSURE_DELTA, _glDesignOperation.MinSurfaceClosePD, category);
            }

            AddResultNumberEntry(CoreStrings.LocatingDpValve_Label,
                UnitNames.UNITNAME__PRESSURE_DELTA, _glDesignOperation.LocatingDpValve, category);

            // The option label treats every non-PinjPprod value as Pprod. A percentage row follows
            // only for the two named types, each read from its own property.
            if (_glDesignOperation.CanUseTranferFactor)
            {
                var transferFactortype =
                    _glDesignOperation.TransferFactorType == TransferFactorType.PinjPprod
                    ? CoreStrings.TransferFactorType_PinjPprod
                    : CoreStrings.TransferFactorType_Pprod;
                AddResultStringEntry(CoreStrings.TransferFactorOptions_Label, transferFactortype, category);
                if (_glDesignOperation.TransferFactorType == TransferFactorType.Pprod)
                {
                    AddResultNumberEntry(CoreStrings.TransferFactor_Label,
                        UnitNames.UNITNAME__PERCENTAGE, _glDesignOperation.TransferFactorpProd, category);
                }
                else
                {
                    if (_glDesignOperation.TransferFactorType == TransferFactorType.PinjPprod)
                    {
                        AddResultNumberEntry(CoreStrings.TransferFactor_Label, UnitNames.UNITNAME__PERCENTAGE,
                            _glDesignOperation.TransferFactorpProdpInj,
                            category);
                    }
                }
            }

            // When the type can be chosen, each follow-up row has its own availability flag on the
            // operation.
            if (_glDesignOperation.CanChooseOperatingValveType) 
            {
                AddResultStringEntry(CoreStrings.OperatingValvesType_Label, GetOperatingValveType(), category);
                
                if (_glDesignOperation.CanUseAdjustedOpValve)
                {
                    AddResultNumberEntry(CoreStrings.AdjustOperatingValvePtro_Label,
                        UnitNames.UNITNAME__PRESSURE, _glDesignOperation.SubtractPFromPtro, category);
                }
                
                if (_glDesignOperation.CanUseOrificeAsOperatingValve)
                {
                    AddResultBooleanEntry(CoreStrings.UseOrificeAsOperatingValve_Label, 
                        _glDesignOperation.OrificeAtOpValveLoc, category);
                }

                if (_glDesignOperation.CanShowOperatingValveCD)
                {
                    AddResultBooleanEntry(CoreStrings.OverrideOrificeCD_Label,  
                        _glDesignOperation.OverrideOrificeCd, category);
                }

                if (_glDesignOperation.CanOverrideDischarge)
                {
                    AddResultNumberEntry(CoreStrings.DischargeCoefForOrifice_Label, ResultUnitDom._EMPTYUNITS, _glDesignOperation.DischargeCoefficient, category);
                }
            }
            else
            {
                // Without a type choice, the orifice flag drives the rows instead. Example: with
                // OrificeAtOpValveLoc false, the rows are the Ptro adjustment and "No", and the
                // method returns there. With it true, the rows are "Yes", the override flag and,
                // if the override is on, the discharge coefficient.
                if (!_glDesignOperation.OrificeAtOpValveLoc)
                {
                    AddResultNumberEntry(CoreStrings.AdjustOperatingValvePtro_Label,
                        UnitNames.UNITNAME__PRESSURE, _glDesignOperation.SubtractPFromPtro, category);
                }
                
                AddResultBooleanEntry(CoreStrings.UseOrificeAsOperatingValve_Label, 
                    _glDesignOperation.OrificeAtOpValveLoc, category);

                // This early return ends the method. That is possible because this is the last
                // block, so no later safety-factor rows are skipped.
                if (!_glDesignOperation.OrificeAtOpValveLoc)
                {
                    return;
                }

                AddResultBooleanEntry(CoreStrings.OverrideOrificeCD_Label,  
                    _glDesignOperation.OverrideOrificeCd, category);

                if (_glDesignOperation.OverrideOrificeCd)
                {
                    AddResultNumberEntry(CoreStrings.DischargeCoefForOrifice_Label, ResultUnitDom._EMPTYUNITS, _glDesignOperation.DischargeCoefficient, category);
                }
            }
        }

        /// <summary>
        /// The whole category is omitted unless test rack temperature applies, so the result may
        /// contain no rows under this label.
        /// </summary>
        private void GenerateValveTemperatureCorrection(InputCategory category)
        {
            if (!_glDesignOperation.CanShowTestRackTemp)
            {
                return;
            }

            AddResultNumberEntry(CoreStrings.TestRackTemp_Label,
                UnitNames.UNITNAME__TEMPERATURE, _glDesignOperation.TestRackTemperature, category);
            // Every value other than DakSutton gets the other correction's label.
            var nitrogenCorrectionType = _glDesignOperation.NitrogenCorrectionType ==
                                         NitrogenTemperatureCorrectionType.DakSutton
                ? CoreStrings.NitrogenTemperatureCorrectionType_DakSutton
                : CoreStrings.NitrogenTemperatureCorrectionType_WrinklerEades1989;
            AddResultStringEntry(CoreStrings.NitrogenTemperature_Label, nitrogenCorrectionType, category);
        }

        /// <summary>
        /// Writes the valve catalogue filter. Text fields are passed through as stored on the
        /// operation, and sizes use the drift-diameter unit.
        /// </summary>
        private void GenerateValveSelectionFilter(InputCategory category)
        {
            AddResultStringEntry(CoreStrings.Manufacturer_Label, _glDesignOperation.Manufacturer, category);
            AddResultStringEntry(CoreStrings.ValveType_Label, _glDesignOperation.ValveType, category);
            AddResultNumberEntry(CoreStrings.ValveSize_Label,
                UnitNames.UNITNAME__SIZE_DRIFT_DIAM, _glDesignOperation.ValveSize, category);
            AddResultStringEntry(CoreStrings.Series_Label, _glDesignOperation.Series, category);
            AddResultNumberEntry(CoreStrings.MinPortDiamaeter_Label,
                UnitNames.UNITNAME__SIZE_DRIFT_DIAM, _glDesignOperation.MinPortDiamaeter, category);

            // For PPO designs the operating valve row appears when the operating valves are not
            // PPO. For other methods it appears when an orifice sits at the operating valve
            // location.
            if (_glDesignOperation.DesignMethodType == DesignMethodType.PpoDesign
                ? _glDesignOperation.OperatingValvesType != OperatingValvesType.PPO
                : _glDesignOperation.OrificeAtOpValveLoc)
            {
                // The row name comes from the operation's own label property rather than a
                // CoreStrings constant.
                AddResultStringEntry(_glDesignOperation.OperatingValveLabel, 
                    _glDesignOperation.OperatingValveSeries, category);
            }
        }

        #endregion
    }
}

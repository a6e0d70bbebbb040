/*
 * Adapts an ESPDesignOperation to the IImplESPDescription shape that ESPProfileLineGenerator
 * reads, so that a design run can be written out as engine input text. Most properties forward
 * straight to the wrapped operation. Some are fixed constants for design mode: always active, gas
 * separator present, no power correction and NaN coefficients. A few derive values such as speed,
 * stage count and gas separator efficiency. The constructor searches for the casing well string at
 * the pump depth at once, so the operation's context must already be a wellhead with its boreholes
 * before construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// MotorCatalogData, CableData and DurableId all return null, so consumers reading this
    /// description must tolerate those gaps.
    /// </summary>
    public class ESPDesignOperationDescription : IImplESPDescription, IDurableIdAndName
    {
        private readonly ESPDesignOperation espDesignOperation;

        /// <summary>
        /// Stays null when no non-tubing well string has a casing at the pump depth, because only
        /// SetWellString assigns it.
        /// </summary>
        private WellString equipmentWellString;

        public IDictionary<string, string> MainSubCodes { get; set; }

        public WellString EquipmentWellString
        {
            get
            {
                return equipmentWellString;
            }
        }

        /// <summary>
        /// Construction throws when the operation's context is not a WellHead, because
        /// SetWellString runs here.
        /// </summary>
        public ESPDesignOperationDescription(ESPDesignOperation operation)
        {
            espDesignOperation = operation;
            MainSubCodes = new Dictionary<string, string>();

            SetWellString();
        }

        /// <summary>
        /// Each call builds a new generator, passes MainSubCodes as read-only and turns ModifyESP
        /// on before generating the full input lines from this description. Codes added to
        /// MainSubCodes before the call are therefore seen.
        /// </summary>
        public virtual string GenerateProfileLines()
        {
            var mciOperationWriter = new ESPProfileLineGenerator(null, MainSubCodes.AsReadOnly(), false);
            mciOperationWriter.ModifyESP = true;
            return mciOperationWriter.GenerateFullInputLines(this);
        }

        /// <summary>
        /// Uses the same generator setup as GenerateProfileLines, but asks only for the ESP section
        /// instead of the full input.
        /// </summary>
        public virtual string GenerateESPLines()
        {
            var mciOperationWriter = new ESPProfileLineGenerator(null, MainSubCodes.AsReadOnly(), false);
            mciOperationWriter.ModifyESP = true;
            return mciOperationWriter.GenerateESPLines(this);
        }

        public bool IsActive
        {
            get { return true; }
        }

        public bool HasGasSeparator
        {
            get
            {
                return true;
            }
        }

        public bool RecombineGas
        {
            get
            {
                return false;
            }
        }
        public bool PowerCorrection
        {
            get
            {
                return false;
            }
        }

        public double CoefficientA
        {
            get
            {
                return double.NaN;
            }
        }
        public double CoefficientB
        {
            get
            {
                return double.NaN;
            }
        }

        public double TopMeasuredDepth
        {
            get
            {
                return espDesignOperation.PumpDepth;
            }
        }

        public string Name
        {
            get
            {
                // Name and GetCurveName both return the same ESPDesignOperation constant, so every
                // description reports the same placeholder pump name whatever operation it wraps.
                return ESPDesignOperation.PlaceholderESPName;
            }
        }
        public int Id
        {
            get
            {
                return espDesignOperation.Id;
            }
        }

        public double GasSeparatorEfficiency
        {
            get
            {
                var gasSeparatorEfficiency = 0.0;
                // Falls back to 0 when the operation has no separator or leaves the efficiency
                // unset as NaN. For example, a flag of true with 0.85 gives 0.85, while false with
                // 0.85 gives 0. This checks the operation's own flag, while the HasGasSeparator
                // property above always reports true.
                if (espDesignOperation.HasGasSeparator && !double.IsNaN(espDesignOperation.GasSeparatorEfficiency))
                {
                    gasSeparatorEfficiency = espDesignOperation.GasSeparatorEfficiency;
                }

                return gasSeparatorEfficiency;
            }
        }

        public bool PlotOn { get; set; }

        public bool UseViscosityCorrection
        {
            get
            {
                return espDesignOperation.UseViscosityCorrection;
            }
        }

        public string ViscosityCorrection
        {
            get
            {
                // ESPDesignOperationSeabedImpl turns the operation's correction enum into the text
                // form passed on to the writer.
                return ESPDesignOperationSeabedImpl.ConvertToString(espDesignOperation.ViscosityCorrectionType);
            }
        }

        public bool IsInDesignMode
        {
            get { return true; }
        }


        public virtual double NumberStages
        {
            get
            {
                // A stage count of zero or less is reported as 1, so a pump with 0 stages still
                // yields one stage.
                return espDesignOperation.PumpNumberStages > 0 ? espDesignOperation.PumpNumberStages : 1;
            }
        }
        public virtual double MainOperatingFrequency
        {
            // MainOperatingFrequency and OperatingFrequency both read DesignFrequency, while
            // PumpOperatingFrequency reads a separate field of the operation.
            get { return espDesignOperation.DesignFrequency; }
        }
        public virtual double PumpOperatingFrequency
        {
            get { return espDesignOperation.PumpOperatingFrequency; }
        }
        public virtual double OperatingFrequency
        {
            get { return espDesignOperation.DesignFrequency; }
        }
        public double OperatingProductionRate
        {
            get { return espDesignOperation.DesignProductionRate; }
        }

        public IEnumerable<IImplCurveData> PerformanceCurve
        {
            // Curve points are sorted by ascending flow rate and wrapped in CurveDataWrapper. The
            // query is lazy, so each enumeration reads the catalog curve again.
            get { return espDesignOperation.PumpCatalogData.PerformanceCurve.OrderBy(o => o.Flowrate).Select(curveData => new CurveDataWrapper(curveData)); }
        }

        public virtual int BaseStages
        {
            get { return espDesignOperation.PumpCatalogData.BaseStages; }
        }

        public virtual double OperatingSpeed
        {
            // The parent model derives speed from the design frequency, whereas BaseSpeed uses the
            // static Model conversion on the pump base frequency.
            get { return ParentModel.ConvertToSpeed(espDesignOperation.DesignFrequency); }
        }

        public bool PermanentMagnetFactor { get { return false; } }

        public int NumberOfPoles { get { return ESP.DEFAULT_NUMBER_OF_POLES; } }
        /// <summary>
        /// A fixed slippage factor that does not depend on the wrapped operation.
        /// </summary>
        public double SlippageFactor { get { return 0.97222; } }

        public double FlowrateFactor
        {
            get { return espDesignOperation.FlowrateFactor; }
        }

        public double BaseSpeed
        {
            get { return Velroren.Production.Engineering.Model.StandardDomain.Model.ConvertToBaseSpeed(espDesignOperation.PumpBaseFrequency); }
        }

        public double HeadFactor
        {
            get { return espDesignOperation.HeadFactor; }
        }

        public double PowerFactor
        {
            get { return espDesignOperation.PowerFactor; }
        }

        public string Manufacturer
        {
            get
            {
                return espDesignOperation.PumpManufacturer;
            }
        }

        public string GetCurveName()
        {
            return ESPDesignOperation.PlaceholderESPName;
        }

        public bool UseStageByStageCalc
        {
            get { return espDesignOperation.UseStageByStageCalc; }
        }

        public string ResultsAtGasSeparatorIntake { get; set; }
        public string ResultsAtPumpIntake { get; set; }

        /// <summary>
        /// The separator name is also a fixed ESPDesignOperation constant, while the flow-rate
        /// limits come from the operation.
        /// </summary>
        public string GasSeparatorName { get { return ESPDesignOperation.PlaceholderESPGasSeparatorName; } }
        public double MinFlowRate { get { return espDesignOperation.PumpMinFlowRate; } }
        public double MaxFlowRate { get { return espDesignOperation.PumpMaxFlowRate; } }

        public string Model { get { return espDesignOperation.PumpModel; } }
        public Model ParentModel { get { return espDesignOperation.ParentModel; } }
        public ESPCatalogData CatalogData { get { return espDesignOperation.PumpCatalogData; } }
        public DurableId DurableId { get { return null; } }
        public double CableLength { get { return double.NaN; } }

        public bool CalculatePowerCorrection
        {
            get { return false; }
        }

        public ESPMotorCatalogData MotorCatalogData { get { return null; } }

        public CableCatalogData CableData { get { return null; } }

        /// <summary>
        /// Scans each borehole of the wellhead, skips strings flagged IsValidTubing and takes a
        /// string that has a casing at the pump depth. The break ends only the scan of the current
        /// borehole, so later boreholes are still searched and a match there replaces an earlier
        /// one. With no match the field keeps its previous value.
        /// </summary>
        protected void SetWellString()
        {
            if (!(espDesignOperation.Context is WellHead wellHead))
            {
                throw new Exception("The context defined in the ESP Design operation shall be a wellhead.");
            }

            foreach (var boreHole in wellHead.Boreholes)
            {
                foreach (var wellString in boreHole.WellStrings)
                {
                    if (wellString.IsValidTubing)
                    {
                        continue;
                    }

                    var casing = wellString.GetCasingAtDepth(espDesignOperation.PumpDepth);
                    if (casing != null)
                    {
                        equipmentWellString = wellString;
                        break;
                    }
                }
            }
        }
    }
}

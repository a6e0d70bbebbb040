/*
 * Wraps an ESP domain object as a read-only description that a profile line generator consumes,
 * and nearly every property simply forwards to the wrapped ESP. The static factory marks an
 * instance as an optimizer and stores an alternative frequency. Only MainOperatingFrequency reads
 * that frequency, while PumpOperatingFrequency and OperatingFrequency keep reporting the ESP's own
 * value. GenerateProfileLines and GenerateESPLines both hand this instance to a new
 * ESPProfileLineGenerator, so the generated text reflects the ESP's state at the moment of the
 * call. A few members return fixed values, such as empty result strings and design mode false,
 * instead of reading the ESP.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Implements the IImplESPDescription interface for an ESP.
    /// </summary>
    public class ESPDescription : IImplESPDescription, IDurableIdAndName
    {
        /// <summary>
        /// Set once by the constructor with no null check, so a null ESP only surfaces as a
        /// NullReferenceException on the first forwarded property read.
        /// </summary>
        readonly ESP esp;

        public ESPDescription(ESP esp)
        {
            this.esp = esp;
        }

        /// <summary>
        /// Example: OptimizerEspDescription(esp, 50) yields a description whose
        /// MainOperatingFrequency is 50 whatever esp.OperatingFrequency holds, while
        /// PumpOperatingFrequency still returns the ESP's value.
        /// </summary>
        public static ESPDescription OptimizerEspDescription(ESP esp, double frequency)
        {
            var espDescription = new ESPDescription(esp);
            espDescription.IsOptimizer = true;
            espDescription.AlternativeMainFrequency = frequency;
            return espDescription;
        }

        /// <summary>
        /// Only the static factory sets this and AlternativeMainFrequency; instances built through
        /// the constructor keep false and 0 and behave as plain descriptions.
        /// </summary>
        private bool IsOptimizer { get; set; }

        private double AlternativeMainFrequency { get; set; }

        public string GenerateProfileLines()
        {
            // A fresh generator is built on every call, so no generator state carries over between
            // calls.
            var opWriter = new ESPProfileLineGenerator(null, false);
            return opWriter.GenerateFullInputLines(this);
        }

        public string GenerateESPLines() { return GenerateProfileLines(); }

        public WellString EquipmentWellString { get { return esp.WellString; } }

        ///<summary>
        ///  Gets a value indicating whether use stage by stage calc.
        ///</summary>
        public bool UseStageByStageCalc
        {
            get { return esp.UseStageByStageCalc; }
        }

        public string ResultsAtGasSeparatorIntake { get { return string.Empty; } }

        public string ResultsAtPumpIntake { get { return string.Empty; } }

        /// <summary>
        /// Derived from the ESP name, for example "P1" gives "P1_GasSep".
        /// </summary>
        public string GasSeparatorName { get { return Name + "_GasSep"; } }

        public bool IsActive { get { return esp.IsActive; } }

        public bool HasGasSeparator { get { return esp.HasGasSeparator; } }

        public bool RecombineGas { get { return esp.RecombineGas; } }

        public bool PowerCorrection { get { return esp.PowerCorrection; } }

        public double CoefficientA { get { return esp.CoefficientA; } }

        public double CoefficientB { get { return esp.CoefficientB; } }

        public double TopMeasuredDepth
        {
            get
            {
                // The cast yields null both when Location is null and when it is some other
                // location type, and either case throws instead of returning a depth.
                var downholeLocation = esp.Location as DownholeLocation;
                if (downholeLocation == null)
                {
                    throw new Exception(DiaOdtCaptions.Missing_L_E_M_File);
                }
                return downholeLocation.TopMeasuredDepth;
            }
        }

        public string Name { get { return esp.Name; } }

        public int Id { get { return esp.Id; } }

        public double GasSeparatorEfficiency { get { return esp.GasSeparatorEfficiency; } }

        /// <summary>
        /// Unlike most members, this and MainSubCodes are plain settable state that does not come
        /// from the ESP; they start as false and null.
        /// </summary>
        public bool PlotOn { get; set; }

        public bool UseViscosityCorrection
        {
            get { return esp.UseViscosityCorrection; }
        }

        public string ViscosityCorrection
        {
            get
            {
                // With viscosity correction switched off, the Centrilift factor string is still
                // returned, rather than the ESP's selected correction type.
                return esp.UseViscosityCorrection
                           ? ESPDesignOperationSeabedImpl.ConvertToString(esp.ViscosityCorrectionType)
                           : ESPDesignOperationSeabedImpl.ConvertToString(ViscosityCorrectionFactors.Centrilift);
            }
        }


        public bool IsInDesignMode { get { return false; } }

        public double NumberStages { get { return esp.NumberStages; } }

        public double MainOperatingFrequency
        {
            get
            {
                if (IsOptimizer)
                {
                    return AlternativeMainFrequency;
                }
                return OperatingFrequency;
            }
        }

        public double PumpOperatingFrequency
        {
            get
            {
                return OperatingFrequency;
            }
        }

        public double OperatingFrequency { get { return esp.OperatingFrequency; } }

        public double OperatingProductionRate
        {
            get { return esp.OperatingProductionRate; }
        }

        public IEnumerable<IImplCurveData> PerformanceCurve
        {
            get
            {
                // Points are sorted by ascending flowrate and wrapped lazily, so each enumeration
                // re-reads the catalog curve and re-sorts it.
                return
                    esp.CatalogData.PerformanceCurve.OrderBy(o => o.Flowrate).Select(curveData => new CurveDataWrapper(curveData));
            }
        }

        public int BaseStages { get { return esp.CatalogData.BaseStages; } }

        public double OperatingSpeed { get { return esp.OperatingSpeed; } }

        public bool PermanentMagnetFactor { get { return esp.PermanentMagnetMotor; } }

        public int NumberOfPoles { get { return esp.EffectiveNumberOfPoles; } }

        public double SlippageFactor { get { return esp.EffectiveSlippageFactor; } }

        public double FlowrateFactor { get { return esp.FlowrateFactor; } }

        public double BaseSpeed { get { return esp.BaseSpeed; } }

        public double HeadFactor { get { return esp.HeadFactor; } }

        public double PowerFactor { get { return esp.PowerFactor; } }

        public string Manufacturer
        {
            get { return esp.Manufacturer; }
        }

        public IDictionary<string, string> MainSubCodes { get; set; }

        public string GetCurveName()
        {
            return esp.GetCrvName();
        }

        public double MinFlowRate { get { return esp.MinFlowRate; } }

        public double MaxFlowRate { get { return esp.MaxFlowRate; } }

        public string Model { get { return esp.Model; } }

        public Model ParentModel { get { return esp.ParentModel; } }

        public DurableId DurableId { get { return esp.DurableId; } }

        public ESPCatalogData CatalogData { get { return esp.CatalogData; } }

        public double CableLength { get { return esp.CableLength; } }

        public bool CalculatePowerCorrection { get { return esp.IsPowerCorrectionCalculated; } }

        public ESPMotorCatalogData MotorCatalogData { get { return esp.ESPMotorCatalogData; } }

        public CableCatalogData CableData { get { return esp.CableCatalogData; } }
    }
}

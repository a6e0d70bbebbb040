/*
 * Defines a placeholder ESP description and the curve data it reports, with every value fixed in
 * code. PlaceholderCurveData ignores its arguments and returns the same constant from each member.
 * ESPDesignPlaceholderESPDescription reports the placeholder ESP and gas-separator names, one
 * stage, zero main and pump frequencies and four curve points. It can print its own profile or ESP
 * lines through ESPProfileLineGenerator with ModifyESP set. Several of its members throw
 * NotImplementedException, so code handed this description may only read the members that return
 * values.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    using System.Collections.Generic;

    /// <summary>
    /// Each member returns its constant whatever the speeds, stages and factors passed, e.g.
    /// GetOperationHead gives 0.2 for any input.
    /// </summary>
    internal class PlaceholderCurveData : IImplCurveData
    {
        public double Efficiency
        {
            get { return 0.5; }
        }

        public double GetOperationRate(double operatingSpeed, double catalogSpeed, double flowrateFactor)
        {
            return 0.1;
        }

        public double GetOperationHead(double operatingSpeed, double catalogSpeed, double workingStages, double catalogStages,
            double headFactor)
        {
            return 0.2;
        }

        public double GetOperationPower(double operatingSpeed, double catalogSpeed, double workingStages, double catalogStages,
            double powerFactor)
        {
            return 0.3;
        }

        public double GetOperationEfficiency(double power, double head, double rate)
        {
            return 0.4;
        }
    }

    /// <summary>
    /// DurableId, EquipmentWellString, MotorCatalogData and CableData return null, while
    /// CoefficientA, CoefficientB and CableLength return NaN, so code reading this description must
    /// cope with those values.
    /// </summary>
    public class ESPDesignPlaceholderESPDescription : IImplESPDescription, IDurableIdAndName
    {
        private IDictionary<string, string> mainSubCodes;

        public ESPDesignPlaceholderESPDescription()
        {
            // MainSubCodes starts as an empty dictionary. Its public setter can replace it,
            // including with null.
            MainSubCodes = new Dictionary<string, string>();
        }

        public string GenerateProfileLines()
        {
            // Uses the same generator settings as the input builder's placeholder search
            // (ModifyESP on, false as the second argument), except that the operation passed is
            // null.
            var writer = new Operation.Writers.ESPProfileLineGenerator(null, false);
            writer.ModifyESP = true;
            return writer.GenerateFullInputLines(this);
        }

        public string GenerateESPLines()
        {
            var writer = new Operation.Writers.ESPProfileLineGenerator(null, false);
            writer.ModifyESP = true;
            // Returns only the ESP lines, whereas GenerateProfileLines returns the full input
            // lines from GenerateFullInputLines.
            return writer.GenerateESPLines(this);
        }

        public bool IsActive
        {
            get { return true; }
        }

        public bool HasGasSeparator
        {
            get { return true; }
        }
 
        public bool RecombineGas
        {
            get { return false; }
        }

        public bool PowerCorrection
        {
            get { return false; }
        }

        public double CoefficientA
        {
            get { return double.NaN; }
        }

        public double CoefficientB
        {
            get { return double.NaN; }
        }

        /// <summary>
        /// Reading this throws. The same holds for IsInDesignMode, OperatingProductionRate,
        /// MinFlowRate, MaxFlowRate, Model, ParentModel and CatalogData, and calling SetStages
        /// throws too.
        /// </summary>
        public double TopMeasuredDepth
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Name
        {
            // Name and GetCurveName both return ESPDesignOperation.PlaceholderESPName.
            get { return ESPDesignOperation.PlaceholderESPName; }
        }

        public int Id
        {
            get { return 1; }
        }

        public double GasSeparatorEfficiency
        {
            get { return 0; }
        }

        public bool PlotOn
        {
            get { return false; }
        }

        public bool UseViscosityCorrection
        {
            get { return false; }
        }

        public string ViscosityCorrection
        {
            // The string is converted from a fixed ViscosityCorrectionFactors value even though
            // UseViscosityCorrection is false.
            get { return ESPDesignOperationSeabedImpl.ConvertToString(ViscosityCorrectionFactors.Centrilift); }
        }

        public bool IsInDesignMode
        {
            get { throw new System.NotImplementedException(); }
        }

        public double NumberStages
        {
            get { return 1; }
        }

        public double MainOperatingFrequency
        {
            // MainOperatingFrequency and PumpOperatingFrequency both read the private
            // PlaceholderFrequency, so both are always 0. OperatingFrequency is a separate
            // constant.
            get { return PlaceholderFrequency; }
        }

        public double PumpOperatingFrequency
        {
            get { return PlaceholderFrequency; }
        }

        private static double PlaceholderFrequency
        {
            get { return 0; }
        }

        public double OperatingFrequency
        {
            get { return 0.1715; }
        }

        public IEnumerable<IImplCurveData> PerformanceCurve
        {
            // Being an iterator, each enumeration yields four new PlaceholderCurveData objects, so
            // two enumerations give distinct instances.
            get
            {
                yield return new PlaceholderCurveData();
                yield return new PlaceholderCurveData();
                yield return new PlaceholderCurveData();
                yield return new PlaceholderCurveData();
            }
        }

        public int BaseStages
        {
            get { return 1; }
        }

        public double OperatingSpeed
        {
            get { return 1; }
        }

        public bool PermanentMagnetFactor
        {
            get { return false; }
        }

        public int NumberOfPoles
        {
            // Takes the pole count from ESP.DEFAULT_NUMBER_OF_POLES rather than from a literal.
            get { return ESP.DEFAULT_NUMBER_OF_POLES; }
        }

        public double SlippageFactor
        {
            get { return 0.97222; }
        }

        public double FlowrateFactor
        {
            get { return 1; }
        }

        public double BaseSpeed
        {
            get { return 1.2; }
        }

        public double HeadFactor
        {
            get { return 1.3; }
        }

        public double PowerFactor
        {
            get { return 1.2; }
        }

        public string Manufacturer
        {
            get { return "Manufacturer"; }
        }

        public IDictionary<string, string> MainSubCodes
        {
            get { return mainSubCodes; }
            set { mainSubCodes = value; }
        }

        public WellString EquipmentWellString
        {
            get { return null; }
        }

        public bool UseStageByStageCalc
        {
            get
            {
                return false;
            }
        }

        public string ResultsAtGasSeparatorIntake
        {
            get { return string.Empty; }
        }

        public string ResultsAtPumpIntake
        {
            get { return string.Empty; }
        }

        public string GasSeparatorName
        {
            get { return ESPDesignOperation.PlaceholderESPGasSeparatorName; }
        }

        public string GetCurveName()
        {
            return ESPDesignOperation.PlaceholderESPName;
        }

        public double OperatingProductionRate
        {
            get { throw new System.NotImplementedException(); }
        }

        public double MinFlowRate
        {
            get { throw new System.NotImplementedException(); }
        }

        public double MaxFlowRate
        {
            get { throw new System.NotImplementedException(); }
        }

        public string Model
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public void SetStages(int stages)
        {
            throw new System.NotImplementedException();
        }

        public Model ParentModel
        {
            get { throw new System.NotImplementedException(); }
        }

        public ESPCatalogData CatalogData
        {
            get { throw new System.NotImplementedException(); }
        }

        public Infrastructure.Data.DurableId DurableId
        {
            get { return null; }
        }

        public double CableLength
        {
            get { return double.NaN; }
        }

        public bool CalculatePowerCorrection
        {
            get { return false; }
        }

        public ESPMotorCatalogData MotorCatalogData
        {
            get { return null; }
        }

        public CableCatalogData CableData
        {
            get { return null; }
        }
    }
}

/*
 * Supplies the test parameters for a well calibration operation: a fixed set for every operation,
 * a per-equipment-type set, and which temperature property does not apply given the fluid type.
 * SyncChildren fills each test data entry with a scalar item for every parameter key it lacks,
 * then hands the full point list to the base orphan cleanup.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class TestParameterProvider : AbstractParameterProvider
    {
        /// <summary>
        /// Built once per provider instance and returned as-is by ParametersToBeCreated.
        /// </summary>
        readonly IEnumerable<ParameterWrapper> _testParameters = FixedTestParameters.AllParameters();

        public TestParameterProvider(WellCalibrationOperation operation) : base(operation)
        {
        }

        public override void SyncChildren()
        {
            foreach (var parameterKey in AllParameterKeys())
            {
                foreach (var data in Operation.TestData)
                {
                    // A data entry with no points passes All, so it gets an item for every key.
                    if (data.TestDataPoints.All(testDataPoint => testDataPoint.ParameterKey != parameterKey))
                    {
                        data.CreateNewScalarItem(parameterKey);
                    }
                }
            }

            // Runs after the creation loop, so points just created are in this list.
            DeleteOrphansFromChildrenList(Operation.TestData.SelectMany(data => data.TestDataPoints).ToList());
        }

        public override IEnumerable<ParameterWrapper> ParametersToBeCreated()
        {
            return _testParameters;
        }

        public override IDictionary<EquipmentType, IEnumerable<ParameterWrapper>> EquipmentSpecificParametersToBeCreated()
        {
            var equipmentSpecificTestParameters = new Dictionary<EquipmentType, IEnumerable<ParameterWrapper>>()
            {
                { EquipmentType.InletOutlet, InletOutletTestParameters.AllParameters() },
                { EquipmentType.Choke, ChokeTestParameters.AllParameters() },
                { EquipmentType.Well, WellTestParameters.AllParameters() },
                { EquipmentType.Source, SourceTestParameters.AllParameters(WellCalibrationFluidRatiosProvider) },
                { EquipmentType.Completion, CompletionTestParameters.AllParameters(WellCalibrationFluidRatiosProvider) },
                { EquipmentType.Gauge, GaugeTestParameters.AllParameters() },
                { EquipmentType.ESP, ESPTestParameters.AllParameters() },
                { EquipmentType.PCP, PCPTestParameters.AllParameters() },
                { EquipmentType.GL_FixedInjectionPort, GasLiftFixedInjectionPortTestParameters.AllParameters() },
                { EquipmentType.GL_InjectionValveSystem, GasLiftInjectionValveSystemTestParameters.AllParameters() },
            };

            return equipmentSpecificTestParameters;
        }

        public override IEnumerable<string> GetNotApplicablePropertyKeysBasedOnFluidType()
        {
            // Non-oil fluids exclude the bubble temperature key, and oil excludes the dew
            // temperature key. Exactly one key is returned either way.
            if (!Operation.FluidTypeIsOil)
            {
                return new List<string> { WellDataScalarsProperties.BubbleTemperatureKey };
            }
            return new List<string> { WellDataScalarsProperties.DewTemperatureKey };
        }
    }
}

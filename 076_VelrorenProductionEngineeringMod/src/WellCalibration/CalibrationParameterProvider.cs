/*
 * Calibration-specific provider. It declares fixed parameters plus source, completion, ESP and PCP
 * parameters, and its update makes the operation's calibration parameters and each test data's
 * parameter factors match the current parameter keys. Missing items are created for each key
 * first, then items with keys no longer present are deleted.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class CalibrationParameterProvider : AbstractParameterProvider
    {
        /// <summary>
        /// Null until the first ParametersToBeCreated call, which happens during the base
        /// constructor. After that it is reused.
        /// </summary>
        private IEnumerable<ParameterWrapper> parametersToBeCreated;

        public CalibrationParameterProvider(WellCalibrationOperation operation)
            : base(operation)
        {
        }

        public override void SyncChildren()
        {
            foreach (var parameterKey in AllParameterKeys())
            {
                // Creates a calibration parameter only when no existing one has this key, so
                // repeated syncs do not duplicate it.
                if (this.Operation.CalibrationParameters.All(calibrationParameter => calibrationParameter.ParameterKey != parameterKey))
                {
                    this.Operation.CreateCalibrationParameter(parameterKey);
                }

                foreach (var wellCalibrationTestData in this.Operation.TestData)
                {
                    if (wellCalibrationTestData.ParameterFactors.All(parameterFactor => parameterFactor.ParameterKey != parameterKey))
                    {
                        wellCalibrationTestData.CreateNewParameterFactor(parameterKey);
                    }
                }
            }

            // Orphans are deleted after creation, so items just created for current keys are never
            // removed.
            DeleteOrphansFromChildrenList(this.Operation.CalibrationParameters);
            DeleteOrphansFromChildrenList(this.Operation.TestData.SelectMany(data => data.ParameterFactors).ToList());
        }

        public override IEnumerable<ParameterWrapper> ParametersToBeCreated()
        {
            return parametersToBeCreated ?? (parametersToBeCreated = FixedCalibrationParameters.AllParameters(Operation));
        }

        public override IDictionary<EquipmentType, IEnumerable<ParameterWrapper>> EquipmentSpecificParametersToBeCreated()
        {
            // Rebuilt on every call, unlike the cached general parameters.
            var calibrationParameters = new Dictionary<EquipmentType, IEnumerable<ParameterWrapper>>
                           {
                               { EquipmentType.Source, GasAndWaterRatioCalibrationParameters.AllParameters(Operation) },

                               { EquipmentType.Completion, CompletionCalibrationParameters.AllParameters(Operation) },

                               { EquipmentType.ESP, ESPCalibrationParameters.AllParameters(Operation) },

                               { EquipmentType.PCP, PCPCalibrationParameters.AllParameters(Operation) }
                           };


            return calibrationParameters;
        }

        /// <summary> Gets the set of parameters that should not be considered when setup has fluid less than 3 phases.
        /// </summary>
        public override IEnumerable<string> GetNotApplicablePropertyKeysBasedOnFluidType()
        {
            // Nothing is excluded, so ApplicableParameters returns the same entries as
            // AllParameters.
            return Enumerable.Empty<string>();
        }

        public WellCalibrationParameter GetWellCalibrationParameterFromKey(string parameterKey)
        {
            // Returns null when the operation has no calibration parameter with this key.
            return this.Operation.CalibrationParameters.FirstOrDefault(c => c.ParameterKey == parameterKey);
        }
    }
}

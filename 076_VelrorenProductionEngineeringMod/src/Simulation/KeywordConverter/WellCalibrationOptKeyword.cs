/*
 * Writes the optimisation keyword for well calibration. AppendOpt turns each calibration parameter
 * factor into its min/max/initial text under a key given by the shared WellCalibrationKeyCounter.
 * AppendHardcodeKeyword adds the fixed settings; one of them is written only when the constructor
 * flag allows it.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using static JetBrains.Annotations.dh17u8;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    internal class WellCalibrationOptKeyword : Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter.kg6ch_s8_rv7e30iz80_e73s6
    {
        /// <summary>
        /// The counter is supplied by the caller, and the keys come from it, so keys stay
        /// consistent with other code that uses the same counter.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration.WellCalibrationKeyCounter _wellCalibrationKeyCounter;
        private readonly bool _canWriteTMatchKeyword;

        #region Constructor
        public WellCalibrationOptKeyword(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration.WellCalibrationKeyCounter wellCalibrationKeyCounter, bool canWriteTMatchKeyword)
        {
            _canWriteTMatchKeyword = canWriteTMatchKeyword;
            _wellCalibrationKeyCounter = wellCalibrationKeyCounter;
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Returns the key it used so the caller can refer to the same parameter elsewhere.
        /// </summary>
        public string AppendOpt(WellCalibrationParameterFactor parameterFactor)
        {
            var option = MinMaxInitial.NewInstance(parameterFactor);

            // The factor's own measurement is used to format the values, so each parameter can
            // have its own unit.
            string optString = option.FormatValue(parameterFactor.Measurement);

            // Asks the shared counter for the key of this parameter.
            string OptKey = _wellCalibrationKeyCounter.GetPropertyOptKey(parameterFactor.ParameterKey);
            AppendSubCodeKeyword(OptKey, optString);

            return OptKey;
        }

        /// <summary>
        /// Writes the fixed values 1, 1 and 3000 under three set sub-codes; the middle one is left
        /// out unless canWriteTMatchKeyword was true.
        /// </summary>
        public void AppendHardcodeKeyword()
        {
            AppendSubCodeKeyword(mf5ztghr("", 25881), 1d);
            if (_canWriteTMatchKeyword)
            {
                AppendSubCodeKeyword(mf5ztghr("", 1420), 1d);
            }
            AppendSubCodeKeyword(mf5ztghr("", 4050), 3000);

        }
        #endregion
    }
}

/*
 * Holds the outcome of a DIP simulation run: a success flag, engine messages, the output and
 * summary file text and, on success, seven (x, y) profiles plus two scalar results copied from the
 * engine's response message. The first constructor takes the full response and fills the profiles
 * only when success is true. The second builds a failed result from messages alone. In either
 * failure case the profile lists stay empty and the scalars keep their default of zero.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.EngineService;
using SystemMessages = Velroren.Production.EngineService.Messages;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP
{
    internal class DIPResult : ResultBase, IDIPResults
    {
        #region Private fields
        /// <summary>
        /// Each profile list is created empty with the object and is only added to in the success
        /// path of the first constructor. The fields are readonly, so the list instance never
        /// changes, though its contents can.
        /// </summary>
        private readonly IList<Tuple<double, double>> _productionProfile = new List<Tuple<double, double>>();
        private readonly IList<Tuple<double, double>> _equilibriumProfile = new List<Tuple<double, double>>();
        private readonly IList<Tuple<double, double>> _gasInjectionProfile = new List<Tuple<double, double>>();
        private readonly IList<Tuple<double, double>> _gasInjectionTemperatureProfile = new List<Tuple<double, double>>();
        private readonly IList<Tuple<double, double>> _ambientTemperatureProfile = new List<Tuple<double, double>>();
        private readonly IList<Tuple<double, double>> _productionTemperatureProfile = new List<Tuple<double, double>>();
        private readonly IList<Tuple<double, double>> _gasInjectionKickoffProfile = new List<Tuple<double, double>>();
        #endregion

        #region Contructors
        /// <summary>
        /// Builds a result from an engine response. The success flag, messages and file texts are
        /// stored first, so they are kept even when the run failed.
        /// </summary>
        public DIPResult(Velroren.Production.EngineService.Simulation.DIPResponseMessage responseMessage, bool success, SystemMessages messages, string outputFileContent, string summaryFileContent)
        {
            Success = success;
            AddEngineMessages(messages);
            OutputFileContent = outputFileContent;
            SummaryFileContent = summaryFileContent;

            // On failure, return before the response is read: every profile list stays empty and
            // DeepestInjectionPoint and CalculationModeResult stay at 0.
            if (!success) return;

            // Each response point is copied into a new Tuple of its x and y, in the response's
            // order; for example, a point with x 100 and y 2.5 becomes (100, 2.5).
            responseMessage.production_profile.ForEach(x => _productionProfile.Add(new Tuple<double, double>(x.x, x.y)));
            responseMessage.equilibrium_profile.ForEach(x => _equilibriumProfile.Add(new Tuple<double, double>(x.x, x.y)));
            responseMessage.gas_injection_profile.ForEach(x => _gasInjectionProfile.Add(new Tuple<double, double>(x.x, x.y)));
            responseMessage.gas_injection_temperature_profile.ForEach(x => _gasInjectionTemperatureProfile.Add(new Tuple<double, double>(x.x, x.y)));
            responseMessage.ambient_temperature_profile.ForEach(x => _ambientTemperatureProfile.Add(new Tuple<double, double>(x.x, x.y)));
            responseMessage.production_temperature_profile.ForEach(x => _productionTemperatureProfile.Add(new Tuple<double, double>(x.x, x.y)));
            responseMessage.gas_injection_kickoff_profile.ForEach(x => _gasInjectionKickoffProfile.Add(new Tuple<double, double>(x.x, x.y)));
            // The two scalar results come straight from the response and are set only on the
            // success path, after all seven profiles are copied.
            DeepestInjectionPoint = responseMessage.dip;
            CalculationModeResult = responseMessage.calculationModeResult;
        }

        /// <summary>
        /// Builds a failed result when there is no response message to read. Success is forced to
        /// false, and no profiles or scalars are set.
        /// </summary>
        public DIPResult(SystemMessages errorMessage, string outputFileContent, string summaryFileContent)
        {
            Success = false;
            AddEngineMessages(errorMessage);
            OutputFileContent = outputFileContent;
            SummaryFileContent = summaryFileContent;
        }
        #endregion

        #region Public Properties

        #region DIPResult properties

        /// <summary>
        ///     Gets DIP value
        /// </summary>
        public double DeepestInjectionPoint { get; private set; }

        /// <summary>
        ///     Gets the calculation mode result
        /// </summary>
        public double CalculationModeResult { get; private set; }

        /// <summary>
        ///     Gets the GasInjectionTemperatureProfiles
        /// </summary>
        public IList<Tuple<double, double>> GasInjectionTemperatureProfile
        {
            get
            {
                // Returns the stored list itself, not a copy, so changes a caller makes to it are
                // seen by every other holder of this result; the other profile getters behave the
                // same way.
                return _gasInjectionTemperatureProfile;
            }
        }

        /// <summary>
        ///     Gets the AmbientTemperatureProfiles
        /// </summary>
        public IList<Tuple<double, double>> AmbientTemperatureProfile
        {
            get
            {
                return _ambientTemperatureProfile;
            }
        }

        /// <summary>
        ///     Gets the ProductionTemperatureProfiles
        /// </summary>
        public IList<Tuple<double, double>> ProductionTemperatureProfile
        {
            get
            {
                return _productionTemperatureProfile;
            }
        }

        /// <summary>
        ///     Gets the GasInjectionProfiles
        /// </summary>
        public IList<Tuple<double, double>> GasInjectionProfile
        {
            get
            {
                return _gasInjectionProfile;
            }
        }

        /// <summary>
        ///     Gets the EquilibriumProfiles
        /// </summary>
        public IList<Tuple<double, double>> EquilibriumProfile
        {
            get
            {
                return _equilibriumProfile;
            }
        }

        /// <summary>
        ///     Gets the ProductionProfiles
        /// </summary>
        public IList<Tuple<double, double>> ProductionProfile
        {
            get
            {
                return _productionProfile;
            }
        }
        /// <summary>
        ///     Gets the GasInjectionKickoffProfiles
        /// </summary>
        public IList<Tuple<double, double>> GasInjectionKickoffProfile
        {
            get
            {
                // Like the other profiles, this list is empty unless the first constructor ran
                // with success set to true.
                return _gasInjectionKickoffProfile;
            }
        }

        /// <summary>
        ///     Gets the success
        /// </summary>
        public bool Success { get; private set; }
		
		/// <summary>
		///     Gets the OutputFileContent
		/// </summary>
		public string OutputFileContent { get; private set; }

		/// <summary>
		///     Gets the SummaryFileContent
		/// </summary>
		public string SummaryFileContent { get; private set; }

        #endregion
        #endregion
    }
}

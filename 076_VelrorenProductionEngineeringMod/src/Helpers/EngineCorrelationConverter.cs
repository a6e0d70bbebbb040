using System.Collections.Generic;
using System.Collections.Immutable;
using static System.String;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    /// <summary>
    /// This class converts between Engine client-friendly correlation selection and their Engine API counterparts.
    /// </summary>
    public static class EngineCorrelationConverter
    {
        #region Corr Names

        private static readonly string BergmanAndSuttonStr = "Bergman And Sutton";
        private static readonly string DeGhettoStr = "De Ghetto et al";
        private static readonly string ElsharkawyStr = "Elsharkawy And Alikhan";
        private static readonly string GlasoStr = "Glaso";
        private static readonly string HossainStr = "Hossain et al";
        private static readonly string KartoatmodjoStr = "Kartoatmodjo And Schmidt";
        private static readonly string KhanStr = "Khan et al";
        private static readonly string KouzelStr = "Kouzel";
        private static readonly string PetroskyFarshadStr = "Petrosky Farshad";
        private static readonly string VasquezAndBeggsStr = "Vasquez And Beggs";
        private static readonly string NoneStr = "None";
        private static readonly string BeggsAndRobinsonStr = "Beggs And Robinson";
        private static readonly string ChewandConnalyStr = "Chew and Connaly";
        private static readonly string LasaterStr = "Lasater";
        private static readonly string StandingStr = "Standing";
        private static readonly string HallAndYarboroughStr = "Hall And Yarborough";
        private static readonly string RobinsonetalStr = "Robinson et al";
        private static readonly string ContinuousPhaseStr = "Continuous Phase";
        private static readonly string OilWaterVolumeRatioStr = "OilWaterVolumeRatio"; //to keep consistent with EngineStudio
        private static readonly string OriginalWoelflinStr = "Original Woelflin";
        private static readonly string WoelflinLooseStr = "Woelflin Loose";
        private static readonly string WoelflinMediumStr = "Woelflin Medium";
        private static readonly string WoelflinTightStr = "Woelflin Tight";
        private static readonly string BrinkmanStr = "Brinkman";
        private static readonly string VandVandStr = "Vand Vand";
        private static readonly string VandBarneaMizrahiStr = "Vand Barnea Mizrahi";
        private static readonly string VandUserStr = "Vand User";
        private static readonly string RichardsonStr = "Richardson";
        private static readonly string LevitonLeightonStr = "LevitonLeighton"; // to keep consistent with EngineStudio
        private static readonly string UserTableStr = "User Table";
        private static readonly string User2PointStr = "User 2 Point";

        #endregion Corr Names

        /// <summary>
        /// A dictionary to map a correlation name with its representation within the engine API
        /// </summary>
        private static ImmutableDictionary<SolutionGasCorrelation, string> _solutionGasCorrelationMap = new Dictionary<SolutionGasCorrelation, string>
        {
            {SolutionGasCorrelation.DeGhettoEtAl, DeGhettoStr},
            {SolutionGasCorrelation.Glaso, GlasoStr},
            {SolutionGasCorrelation.Kartoatmodjo, KartoatmodjoStr},
            {SolutionGasCorrelation.Lasater, LasaterStr},
            {SolutionGasCorrelation.PetroskyFarshad, PetroskyFarshadStr},
            {SolutionGasCorrelation.Standing, StandingStr},
            {SolutionGasCorrelation.VasquezAndBeggs, VasquezAndBeggsStr}
        }.ToImmutableDictionary();

        /// <summary>
        /// A dictionary to map a correlation name with its representation within the engine API
        /// </summary>
        private static ImmutableDictionary<UndersaturatedOilViscosityCorrelation, string> _undersatOilViscorrelationMap = new Dictionary<UndersaturatedOilViscosityCorrelation, string>
        {
            {UndersaturatedOilViscosityCorrelation.BergmanAndSutton, BergmanAndSuttonStr},
            {UndersaturatedOilViscosityCorrelation.DeGhetto, DeGhettoStr},
            {UndersaturatedOilViscosityCorrelation.Elsharkawy, ElsharkawyStr},
            {UndersaturatedOilViscosityCorrelation.Hossain, HossainStr},
            {UndersaturatedOilViscosityCorrelation.Kartoatmodjo, KartoatmodjoStr},
            {UndersaturatedOilViscosityCorrelation.Khan, KhanStr},
            {UndersaturatedOilViscosityCorrelation.Kouzel, KouzelStr},
            {UndersaturatedOilViscosityCorrelation.PetroskyFarshad, PetroskyFarshadStr},
            {UndersaturatedOilViscosityCorrelation.VasquezAndBeggs, VasquezAndBeggsStr},
            {UndersaturatedOilViscosityCorrelation.None,NoneStr }
        }.ToImmutableDictionary();

        /// <summary>
        /// A dictionary to map a correlation name with its representation within the engine API
        /// </summary>
        private static ImmutableDictionary<LiveOilViscosityCorrelation, string> _liveOilViscosityCorrelationMap = new Dictionary<LiveOilViscosityCorrelation, string>()
        {
            {LiveOilViscosityCorrelation.BeggsAndRobinson, BeggsAndRobinsonStr},
            {LiveOilViscosityCorrelation.ChewandConnaly, ChewandConnalyStr},
            {LiveOilViscosityCorrelation.DeGhetto, DeGhettoStr},
            {LiveOilViscosityCorrelation.Elsharkawy, ElsharkawyStr},
            {LiveOilViscosityCorrelation.Hossain, HossainStr},
            {LiveOilViscosityCorrelation.Kartoatmodjo, KartoatmodjoStr},
            {LiveOilViscosityCorrelation.Khan, KhanStr},
            {LiveOilViscosityCorrelation.PetroskyFarshad, PetroskyFarshadStr}
        }.ToImmutableDictionary();

        /// <summary>
        /// A dictionary to map a correlation name with its representation within the engine API
        /// </summary>
        private static ImmutableDictionary<DeadOilViscosityCorrelation, string> _deadOilViscosityCorrelationMap = new Dictionary<DeadOilViscosityCorrelation, string>()
        {
            {DeadOilViscosityCorrelation.BeggsAndRobinson, BeggsAndRobinsonStr},
            {DeadOilViscosityCorrelation.DeGhetto, DeGhettoStr},
            {DeadOilViscosityCorrelation.Elsharkawy, ElsharkawyStr},
            {DeadOilViscosityCorrelation.Glaso, GlasoStr},
            {DeadOilViscosityCorrelation.Hossain, HossainStr},
            {DeadOilViscosityCorrelation.Kartoatmodjo, KartoatmodjoStr},
            {DeadOilViscosityCorrelation.PetroskyFarshad, PetroskyFarshadStr},
            {DeadOilViscosityCorrelation.UserTable, UserTableStr},
            {DeadOilViscosityCorrelation.User2Point, User2PointStr}
        }.ToImmutableDictionary();

        /// <summary>
        /// A dictionary to map a correlation name with its representation within the engine API
        /// </summary>
        private static ImmutableDictionary<OilDensityCorrelation, string> _oilDensityCorrelationMap = new Dictionary<OilDensityCorrelation, string>()
        {
            {OilDensityCorrelation.Elsharkawy, ElsharkawyStr},
            {OilDensityCorrelation.Kartoatmodjo, KartoatmodjoStr},
            {OilDensityCorrelation.PetroskyFarshad, PetroskyFarshadStr},
            {OilDensityCorrelation.Standing, StandingStr},
            {OilDensityCorrelation.VasquezAndBeggs, VasquezAndBeggsStr}
        }.ToImmutableDictionary();

        /// <summary>
        /// A dictionary to map a correlation name with its representation within the engine API
        /// </summary>
        private static ImmutableDictionary<OilDensityAboveBubblePointCorrelation, string> _oilDensityAboveBubblePointCorrelationMap = new Dictionary<OilDensityAboveBubblePointCorrelation, string>()
        {
            {OilDensityAboveBubblePointCorrelation.PetroskyFarshad, PetroskyFarshadStr},
            {OilDensityAboveBubblePointCorrelation.VasquezAndBeggs, VasquezAndBeggsStr}
        }.ToImmutableDictionary();

        /// <summary>
        /// A dictionary to map a correlation name with its representation within the engine API
        /// </summary>
        private static ImmutableDictionary<GasZCorrelation, string> _gasZCorrelationMap = new Dictionary<GasZCorrelation, string>()
        {
            {GasZCorrelation.Standing, StandingStr},
            {GasZCorrelation.HallAndYarborough, HallAndYarboroughStr},
            {GasZCorrelation.Robinsonetal, RobinsonetalStr}
        }.ToImmutableDictionary();

        /// <summary>
        /// A dictionary to map a correlation name with its representation within the engine API
        /// </summary>
        private static ImmutableDictionary<EmulsionViscosityMethod, string> _emulsionViscosityMethodMap = new Dictionary<EmulsionViscosityMethod, string>()
        {
            {EmulsionViscosityMethod.ContinuousPhase, ContinuousPhaseStr},
            {EmulsionViscosityMethod.OilWaterVolumeRatio, OilWaterVolumeRatioStr},
            {EmulsionViscosityMethod.OriginalWoelflin, OriginalWoelflinStr},
            {EmulsionViscosityMethod.WoelflinLoose, WoelflinLooseStr},
            {EmulsionViscosityMethod.WoelflinMedium, WoelflinMediumStr},
            {EmulsionViscosityMethod.WoelflinTight, WoelflinTightStr},
            {EmulsionViscosityMethod.Brinkman, BrinkmanStr},
            {EmulsionViscosityMethod.VandVand, VandVandStr},
            {EmulsionViscosityMethod.VandBarneaMizrahi, VandBarneaMizrahiStr},
            {EmulsionViscosityMethod.VandUser, VandUserStr},
            {EmulsionViscosityMethod.Richardson, RichardsonStr},
            {EmulsionViscosityMethod.LevitonLeighton, LevitonLeightonStr},
            {EmulsionViscosityMethod.UserTable, UserTableStr},
        }.ToImmutableDictionary();

        /// <summary>
        /// Converts the solution gas correlation name into its counterpart used within the engine API.
        /// </summary>
        /// <param name="corr">The solution gas correlation.</param>
        /// <returns>Returns a string that represents the correlation within the engine API.</returns>
        public static string SolutionGas(SolutionGasCorrelation corr) => _solutionGasCorrelationMap[corr];

        /// <summary>
        /// Converts the undersaturated oil viscocity correlation name into its counterpart used within the engine API.
        /// </summary>
        /// <param name="corr">The undersaturated oil viscocity correlation.</param>
        /// <returns>Returns a string that represents the correlation within the engine API.</returns>
        public static string UndersatOil(UndersaturatedOilViscosityCorrelation corr) => _undersatOilViscorrelationMap[corr];

        /// <summary>
        /// Converts the oil density correlation name into its counterpart used within the engine API.
        /// </summary>
        /// <param name="corr">The oil density correlation.</param>
        /// <returns>Returns a string that represents the correlation within the engine API.</returns>
        public static string OilDensity(OilDensityCorrelation corr) => _oilDensityCorrelationMap[corr];

        /// <summary>
        /// Converts the oil density above bubble point correlation name into its counterpart used within the engine API.
        /// </summary>
        /// <param name="corr">The oil density above bubble point correlation.</param>
        /// <returns>Returns a string that represents the correlation within the engine API.</returns>
        public static string OilDensityAboveBubblePoint(OilDensityAboveBubblePointCorrelation corr) => _oilDensityAboveBubblePointCorrelationMap[corr];

        /// <summary>
        /// Converts the live oil viscocity correlation name into its counterpart used within the engine API.
        /// </summary>
        /// <param name="corr">The live oil viscocity correlation.</param>
        /// <returns>Returns a string that represents the correlation within the engine API.</returns>
        public static string LiveOil(LiveOilViscosityCorrelation corr) => _liveOilViscosityCorrelationMap[corr];

        /// <summary>
        /// Converts the emulsion viscosity method name into its counterpart used within the engine API.
        /// </summary>
        /// <param name="emul">The emulsion viscosity method.</param>
        /// <returns>Returns a string that represents the correlation within the engine API.</returns>
        public static string Emulsion(EmulsionViscosityMethod emul) => _emulsionViscosityMethodMap[emul];

        /// <summary>
        /// Converts the oil viscocity correlation name into its counterpart used within the engine API.
        /// </summary>
        /// <param name="corr">The oil viscocity correlation.</param>
        /// <returns>Returns a string that represents the correlation within the engine API.</returns>
        public static string DeadOil(DeadOilViscosityCorrelation corr) => _deadOilViscosityCorrelationMap[corr];

        /// <summary>
        /// Converts the gas z factor correlation name into its counterpart used within the engine API.
        /// </summary>
        /// <param name="corr">The gas z factor correlation.</param>
        /// <returns>Returns a string that represents the correlation within the engine API.</returns>
        public static string GasZ(GasZCorrelation corr) => _gasZCorrelationMap[corr];
    }
}

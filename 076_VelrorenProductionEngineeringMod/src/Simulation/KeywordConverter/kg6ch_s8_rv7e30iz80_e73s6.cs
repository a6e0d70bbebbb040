namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    /// <summary>
    /// The main code of the parameters an optimisation varies (the well calibration writes one
    /// OPTnn sub code per parameter into it: WellCalibrationOptKeyword).
    /// </summary>
    internal class kg6ch_s8_rv7e30iz80_e73s6 : MainCodeKeyword
    {
        protected override string GetMainCode()
        {
            return KeywordConstants.MainCode_Optimize;
        }
    }
}

using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    /// <summary>
    /// Written for the build: the main code that gives an injection well's injected fluid its type,
    /// written as the other sections of the keyword converter are.
    /// </summary>
    internal class InjectionTypeSection : MainCodeKeyword
    {
        protected override string GetMainCode()
        {
            return KeywordConstants.MainCode_InjFluid;
        }

        public void AppendType(string value)
        {
            AppendSubCodeKeyword(KeywordConstants.SubCode_Type, value);
        }
    }
}

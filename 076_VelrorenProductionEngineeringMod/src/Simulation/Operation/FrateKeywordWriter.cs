using Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Written for the build: the rate main code of a rate given at flowing conditions ("frate"): the
    /// rate as the rate main code writes it, with the pressure and temperature it is given at.
    /// </summary>
    internal class FrateKeywordWriter : RateKeyword
    {
        protected override string GetMainCode()
        {
            return "f" + MainCode;
        }

        public void AppendBasePres(string value)
        {
            AppendSubCodeKeyword("basepres", value);
        }

        public void AppendBaseTemp(string value)
        {
            AppendSubCodeKeyword("basetemp", value);
        }
    }
}

/*
 * Names the BASICC main code and adds BASEPRES and BASETEMP sub-code keywords through the
 * KeywordBuilder base, passing each value string unchanged to AppendSubCodeKeyword.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    [ExcludeFromCodeCoverage]
    internal class BasicConditionKeywordBuilder : KeywordBuilder
    {
        protected override string GetMainCode()
        {
            return "BASICC";
        }

        public void AppendBasePres(string value)
        {
            AppendSubCodeKeyword("BASEPRES", value);
        }

        public void AppendBaseTemp(string value)
        {
            AppendSubCodeKeyword("BASETEMP", value);
        }

    }
}

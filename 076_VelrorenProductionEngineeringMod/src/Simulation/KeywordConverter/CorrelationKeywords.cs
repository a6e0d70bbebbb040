namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    /// <summary>The vertical flow correlation main code (type, friction and holdup factors, swap angle).</summary>
    internal class VcorrKeywordWriter : FlowCorrelationKeyword
    {
        protected override string GetMainCode()
        {
            return KeywordConstants.MainCode_Vcorr;
        }
    }

    /// <summary>The horizontal flow correlation main code (type, friction and holdup factors).</summary>
    internal class HcorrKeywordWriter : FlowCorrelationKeyword
    {
        protected override string GetMainCode()
        {
            return KeywordConstants.MainCode_Hcorr;
        }
    }

    /// <summary>The iteration main code: what is calculated, its range and the outlet pressure.</summary>
    internal class IternKeywordSection : MainCodeKeyword
    {
        protected override string GetMainCode()
        {
            return KeywordConstants.MainCode_Itern;
        }

        public void AppendType(string value)
        {
            AppendSubCodeKeyword(KeywordConstants.SubCode_Type, value);
        }

        public void AppendXmin(string value)
        {
            AppendSubCodeKeyword("XMIN", value);
        }

        public void AppendXmax(string value)
        {
            AppendSubCodeKeyword("XMAX", value);
        }

        public void AppendPout(string value)
        {
            AppendSubCodeKeyword("POUT", value);
        }
    }
}

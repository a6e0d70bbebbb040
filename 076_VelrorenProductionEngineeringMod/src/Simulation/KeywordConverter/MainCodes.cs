/*
 * Defines concrete keyword types, each returning a fixed main code from GetMainCode and offering
 * Append methods that add its sub-code entries. Entries appear in ToKeyword in the order these
 * methods are called. Calling an Append method twice adds the entry twice. List-valued entries are
 * wrapped in KeywordConstants.OpenParenthesis and CloseParenthesis, with items separated by Comma.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    internal class CaseSetMainCode : MainCodeKeyword
    {
        protected override string GetMainCode()
        {
            return JetBrains.Annotations.dh17u8.mf5ztghr("ÜÍÍÇ", 2403);
        }

        /// <summary>
        /// Joins the case identifiers with Comma inside the parenthesis constants. For example,
        /// cases X and Y give OpenParenthesis, X, Comma, Y, CloseParenthesis, and an empty array
        /// gives just the two parentheses.
        /// </summary>
        public void AppendBeta(string[] cases)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ǹǻǩǶ", 53701), KeywordConstants.OpenParenthesis +
                                               string.Join(KeywordConstants.Comma, cases) +
                                               KeywordConstants.CloseParenthesis);
        }

        /// <summary>
        /// Builds its list the same way as AppendBeta, under a different key.
        /// </summary>
        public void AppendAlpha(string[] cases)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("Ļǹĳīİ", 7044), KeywordConstants.OpenParenthesis +
                                                string.Join(KeywordConstants.Comma, cases) +
                                                KeywordConstants.CloseParenthesis);
        }
    }

    internal class MatchMainCode : MainCodeKeyword
    {
        protected override string GetMainCode()
        {
            return JetBrains.Annotations.dh17u8.mf5ztghr("ÑÌÒÍę", 7366);
        }

        /// <summary>
        /// Uses MinMaxPair.FormatValue without a measurement, so the value is the parenthesized
        /// Min, Comma, Max pair. The other Opt methods differ only in their key.
        /// </summary>
        public void AppendOpt01(MinMaxPair value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("Íç戇ȣȦ", 58544), value.FormatValue());
        }

        public void AppendOpt02(MinMaxPair value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ĶĹļļ", 20794), value.FormatValue());
        }

        public void AppendOpt03(MinMaxPair value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ǼǿȀȁ", 29640), value.FormatValue());
        }

        public void AppendOpt04(MinMaxPair value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("īĩĨĩ", 55373), value.FormatValue());
        }

        public void AppendOpt05(MinMaxPair value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ıĺĵĺ", 14590), value.FormatValue());
        }

        /// <summary>
        /// The string value is written as given after Equal. AppendTmatch and AppendHmatch behave
        /// the same with their own keys.
        /// </summary>
        public void AppendPmatch(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("äåàæ", 5219), value);
        }

        public void AppendTmatch(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ĽĶļķ", 65195), value);
        }

        public void AppendHmatch(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("Ƥƥƨƨ", 45313), value);
        }
    }

    internal class UFactorMainCode : MainCodeKeyword
    {
        protected override string GetMainCode()
        {
            return JetBrains.Annotations.dh17u8.mf5ztghr("ǃǈǔǔǓ", 49093);
        }

        /// <summary>
        /// The string overload writes the factor unchanged, while the double overload below formats
        /// it through the base class's numeric overload.
        /// </summary>
        public void AppendUFactor(string factor)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ŠŝŠŚŕŏ", 43737), factor);
        }

        public void AppendUFactor(double factor)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("äåàæ", 43737), factor);
        }
    }

    internal class XyPlotMainCode : MainCodeKeyword
    {
        protected override string GetMainCode()
        {
            return JetBrains.Annotations.dh17u8.mf5ztghr("ƿƣƠƻ", 463);
        }

        /// <summary>
        /// Adds a bare entry with no Equal or value. AppendJobdata does the same with its own text.
        /// </summary>
        public void AppendCasedata()
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("åìîĀĂ", 1662));
        }

        public void AppendJobdata()
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ĄĔěĠęě", 56925));
        }

        /// <summary>
        /// The identifiers string is written as one value, so any list formatting must already be
        /// done by the caller.
        /// </summary>
        public void AppendXycase(string identifiers)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ĵķĽĹĿĵ", 61259), identifiers);
        }
    }

    internal class NoteMainCode : MainCodeKeyword
    {
        protected override string GetMainCode()
        {
            return JetBrains.Annotations.dh17u8.mf5ztghr("čĎĝĔě", 58763);
        }

        /// <summary>
        /// Values in these three methods are written verbatim after Equal. Text containing
        /// separator characters is not escaped here.
        /// </summary>
        public void AppendMaincode(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ĝęĕĠİ", 64647), value);
        }

        public void AppendLabel(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ňņŉں", 4709), value);
        }

        public void AppendText(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("ıĭĩ", 41358), value);
        }
    }
}

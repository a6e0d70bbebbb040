// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    // Used in g1r94qq_d172o0n4.cs.
    internal static partial class Characters
    {
        internal const string CurlyBracketClose = "CurlyBracketClose";
        internal const string DoubleQuote = "DoubleQuote";
        internal const string Space = "Space";
    }

    // Used in euozujet1g50h0r7gz4j5i1y76ge.cs, g1r94qq_d172o0n4.cs.
    internal static partial class Keywordcodes
    {
        internal const string BracketClose = "BracketClose";
        internal const string C = "C";
        internal const string CGSG = "CGSG";
        internal const string FC = "FC";
        internal const string G = "G";
        internal const string IPR2 = "IPR2";
        internal const string N = "N";
        internal const string SB = "SB";
        internal const string W = "W";
    }

    // Used in euozujet1g50h0r7gz4j5i1y76ge.cs.
    internal static partial class Measurementcodes
    {
        internal const string Constant = "Constant";
    }

    // Used in g1r94qq_d172o0n4.cs.
    internal static partial class StringsTb379663
    {
        internal const string Gau18sidqn9o4BqDT14h = "Gau18sidqn9o4BqDT14h";
        internal const string ODa9vwa5Q7PBEc9WWuOE = "ODa9vwa5Q7PBEc9WWuOE";
        internal const string eVEK9AoiReGBwsuepaDnu = "eVEK9AoiReGBwsuepaDnu";
    }

    // Used in euozujet1g50h0r7gz4j5i1y76ge.cs, g1r94qq_d172o0n4.cs.
    internal static partial class Symbolcodes
    {
        internal const string B = "B";
        internal const string G = "G";
        internal const string GR = "GR";
        internal const string Gg = "Gg";
        internal const string U = "U";
        internal const string W = "W";
        internal const string WC = "WC";
    }
}

// Written for the build: the obfuscator's runtime helpers and tables that CodeIntegrityGuard
// (GeneratedFile.cs) names. The obfuscator injects them into the shipped binary; they are not in
// the source. The tables are filled by its post-build step, which this build does not have, so
// they stay unfilled; the helpers do nothing. Nothing in this code calls CodeIntegrityGuard.
internal static class fp49mwuhcq33otjcvk0xepdxv
{
    internal static uint[] kt;
    internal static uint[] jbegxyswd6er;
    internal static uint[] k0l5061eat5js;
    internal static uint[] xpehw_335sx;
    internal static int[] qham1olw;
    internal static uint[] qpt0ulrq;
    internal static uint[] r4ovobpfyc;
    internal static uint[] gmeopz9b;
    internal static uint[] y0fqmbar4a;
    internal static uint[] n3bb9el6;
    internal static uint[] fzt8k1o41m;
}

internal static class sx97nq1om9qiwdirao9h3of8
{
    internal static void pnlwck20y1jtwk1kopi2m3b612aqf0(System.IntPtr address, uint value, uint length)
    {
    }

    internal static void m7g2imm0gywnoiul3tmvr5()
    {
    }

    internal static void y93j2rs3qq0h_m9p7bkj1s()
    {
    }

    internal static void yo1wa76xbd25pso0xll23k()
    {
    }

    internal static void v9eph5hy_pnhz29wibatwc()
    {
    }
}

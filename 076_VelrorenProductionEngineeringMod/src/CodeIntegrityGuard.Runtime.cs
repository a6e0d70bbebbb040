// Written for the build: the obfuscator's runtime helpers, decoder and tables that
// CodeIntegrityGuard and ModuleBaseProbe (__7n1.bwvrpl.cs) name. The obfuscator injects them into the shipped binary; they are not in
// the source. The tables are filled by its post-build step, which this build does not have, so
// they stay unfilled; the helpers do nothing and the decoder decodes nothing. Nothing in this
// code calls CodeIntegrityGuard or ModuleBaseProbe.
internal static class nhpwax4_5ugfqk7icmz4b_7tl
{
    internal static byte[] l_c1bxv9ryt8x1gd9jefsol;
    internal static int[] dhi7oe4p;
    internal static uint[] wr;
    internal static uint[] y;
    internal static uint[] tgxd2nweesm7u;
    internal static int[] yunxkmxo;
    internal static uint[] i872lb76ez;
    internal static uint[] sk12imix;
    internal static uint[] huy_de_r;
    internal static uint[] a794h6h4;
}

internal static class p2c6_bx74kanf1wefpp1pfl
{
    internal static void ns1b6b26fq683g8djjut9z7y4ikhwg(System.IntPtr address, uint value, uint length)
    {
    }

    internal static void pqz7jjygag8cdx7o7lzhez()
    {
    }

    internal static void yzndxgs72oqmtplouj2cab()
    {
    }

    internal static void r4e95ulcpfs9l2a3haghx1()
    {
    }

    internal static void ub4o7wzpfiytx4nxors5a4()
    {
    }
}

internal class f6qkgt
{
    // Leaves the range as it is: nothing is decoded.
    internal void d7j3fz(ref uint[] range, ref uint[] key)
    {
    }
}

internal static class CipherTables
{
    internal static uint[] kr;
    internal static uint[] j5erg_df8gjw;
    internal static uint[] a7eqacgwa1po7;
    internal static uint[] j702j384e2s;
    internal static int[] gfz5fos7;
    internal static uint[] b8an0agt;
    internal static uint[] sa8fnkgeyk;
    internal static uint[] knxtfbw3;
    internal static uint[] tbrxenrv8f;
    internal static uint[] swzbwq2z;
    internal static uint[] xzwn_mkp23;
}

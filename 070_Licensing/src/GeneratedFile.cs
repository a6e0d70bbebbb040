internal class IntegrityMarkers
{
    internal const uint EndMarker = 4294967295u;

    public IntegrityMarkers()
    {
    }
}
internal class CodeIntegrityGuard
{
    internal static bool baseAddressResolved;
    internal static ulong moduleBaseAddress;
    internal static bool registrationSuspended;
    static System.Collections.ArrayList regions;

    static uint ReadUInt32(ulong baseAddress, uint offset, uint position)
    {
        uint value = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(new System.IntPtr((long)baseAddress + offset + position));
        return value;
    }

    static byte ReadByte(ulong baseAddress, uint offset, uint position)
    {
        byte value = System.Runtime.InteropServices.Marshal.ReadByte(new System.IntPtr((long)baseAddress + offset + position));
        return value;
    }

    internal static void ApplyRegions()
    {
        if (regions == null)
        {
            return;
        }
        if (!baseAddressResolved)
        {
            ResolveBaseAddress();
        }
        ulong baseAddress = moduleBaseAddress;
        for (int index = 0; index < regions.Count; index += 3)
        {
            uint storedValue = (uint)regions[index];
            uint length = (uint)regions[index + 1];
            uint offset = (uint)regions[index + 2];
            System.IntPtr address = new System.IntPtr(offset + (long)baseAddress);
            sx97nq1om9qiwdirao9h3of8.pnlwck20y1jtwk1kopi2m3b612aqf0(address, storedValue, length);
        }
        sx97nq1om9qiwdirao9h3of8.v9eph5hy_pnhz29wibatwc();
    }

    internal static void ResolveBaseAddressFromModuleHandle()
    {
        System.IntPtr instance = System.Runtime.InteropServices.Marshal.GetHINSTANCE(typeof(CodeIntegrityGuard).Module);
        if (instance.ToInt64() != 0L)
        {
            moduleBaseAddress = (ulong)instance.ToInt64();
            baseAddressResolved = true;
        }
    }

    internal static void ResolveBaseAddressFromProcessModules()
    {
        System.Diagnostics.ProcessModuleCollection processModuleCollection = System.Diagnostics.Process.GetCurrentProcess().Modules;
        System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
        System.Diagnostics.ProcessModule module;
        System.IntPtr baseAddress;
        System.Collections.IEnumerator enumerator = processModuleCollection.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                module = (System.Diagnostics.ProcessModule)enumerator.Current;
                if (module.FileName.Equals(executingAssembly.Location))
                {
                    baseAddress = module.BaseAddress;
                    moduleBaseAddress = (ulong)baseAddress.ToInt64();
                    baseAddressResolved = true;
                    break;
                }
            }
        }
        finally
        {
            System.IDisposable disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    internal static void ResolveBaseAddress()
    {
        bool unixLike;
        if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
        {
            unixLike = true;
        }
        else
        {
            unixLike = (System.Environment.OSVersion.Platform == System.PlatformID.MacOSX);
        }
        if (!unixLike)
        {
            ResolveBaseAddressFromModuleHandle();
        }
        else
        {
            ResolveBaseAddressFromProcessModules();
        }
    }

    internal static void VerifyAndRegister()
    {
        uint shift = 0u;
        uint checksum = 0u;
        if (!baseAddressResolved)
        {
            ResolveBaseAddress();
        }
        ulong baseAddress = moduleBaseAddress;

        bool isUnixLike;
        if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
        {
            isUnixLike = true;
        }
        else
        {
            isUnixLike = System.Environment.OSVersion.Platform == System.PlatformID.MacOSX;
        }

        uint[] table;
        if (!isUnixLike)
        {
            table = fp49mwuhcq33otjcvk0xepdxv.kt;
        }
        else
        {
            table = fp49mwuhcq33otjcvk0xepdxv.jbegxyswd6er;
        }

        int index = 0;
        uint start = table[index];
        index++;
        uint length = table[index];
        sx97nq1om9qiwdirao9h3of8.m7g2imm0gywnoiul3tmvr5();
        while (start != uint.MaxValue)
        {
            uint position = 0u;
            while (length >= 4u)
            {
                uint word = ReadUInt32(baseAddress, start, position);
                length = length - 4u;
                word = word << (int)shift | word >> 32 - (int)shift;
                position = position + 4u;
                checksum = checksum + (word ^ shift);
                shift = (shift ^ checksum) & 31u;
            }
            while (length != 0u)
            {
                uint value = ReadByte(baseAddress, start, position);
                value = value << (int)shift | value >> 32 - (int)shift;
                checksum = checksum + value;
                length = length - 1u;
                shift = shift * (checksum | 1u) & 31u;
                position = position + 1u;
            }
            index++;
            start = table[index];
            index++;
            length = table[index];
        }

        sx97nq1om9qiwdirao9h3of8.y93j2rs3qq0h_m9p7bkj1s();
        fp49mwuhcq33otjcvk0xepdxv.k0l5061eat5js[0] = checksum;
        if (checksum - fp49mwuhcq33otjcvk0xepdxv.xpehw_335sx[0] != 0u)
        {
            System.Windows.Forms.MessageBox.Show("41:Installation is corrupt: please contact Fennovik support.", "41:Installation is corrupt: please contact Fennovik support.");
            System.Environment.Exit(fp49mwuhcq33otjcvk0xepdxv.qham1olw[0]);
        }
        sx97nq1om9qiwdirao9h3of8.yo1wa76xbd25pso0xll23k();

        regions = new System.Collections.ArrayList();

        if (!isUnixLike)
        {
            table = fp49mwuhcq33otjcvk0xepdxv.qpt0ulrq;
        }
        else
        {
            table = fp49mwuhcq33otjcvk0xepdxv.r4ovobpfyc;
        }
        RegisterRegions(table, baseAddress);

        if (!isUnixLike)
        {
            table = fp49mwuhcq33otjcvk0xepdxv.gmeopz9b;
        }
        else
        {
            table = fp49mwuhcq33otjcvk0xepdxv.y0fqmbar4a;
        }
        RegisterRegions(table, baseAddress);

        if (!isUnixLike)
        {
            table = fp49mwuhcq33otjcvk0xepdxv.n3bb9el6;
        }
        else
        {
            table = fp49mwuhcq33otjcvk0xepdxv.fzt8k1o41m;
        }
        RegisterRegions(table, baseAddress);
    }

    static void RegisterRegions(uint[] table, ulong baseAddress)
    {
        int index = 0;
        uint value = table[index];
        index++;
        uint length = table[index];
        index++;
        uint offset = table[index];
        index++;
        while (!registrationSuspended && offset != uint.MaxValue)
        {
            System.IntPtr address = new System.IntPtr((long)baseAddress + offset);
            regions.Add(ReadUInt32(baseAddress, offset, 0u));
            regions.Add(length);
            regions.Add(offset);
            sx97nq1om9qiwdirao9h3of8.pnlwck20y1jtwk1kopi2m3b612aqf0(address, value, length);
            value = table[index];
            index++;
            length = table[index];
            index++;
            offset = table[index];
            index++;
        }
    }

    public CodeIntegrityGuard()
    {
    }

    static CodeIntegrityGuard()
    {
        baseAddressResolved = false;
        moduleBaseAddress = 0;
        registrationSuspended = false;
        regions = null;
    }
}

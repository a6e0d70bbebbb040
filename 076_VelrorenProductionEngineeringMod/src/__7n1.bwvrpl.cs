/*
 * Finds the load address of the module that holds this code, sums selected regions of that
 * module's memory from a platform-specific table, and exits the process if the sum differs from a
 * stored value. On a match it walks three more tables, saves each region's first word, length and
 * offset into a shared list, and passes each region's address, key and length to
 * p2c6_bx74kanf1wefpp1pfl.ns1b6b26fq683g8djjut9z7y4ikhwg. ProcessCollectedEntries later replays
 * that list, passing the saved first word where the key went. Both entry points resolve the base
 * on first use.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#nullable enable
internal class ModuleBaseProbe
{
  /// <summary>
  /// Becomes true only after a nonzero base has been stored, so callers test it to avoid resolving
  /// again.
  /// </summary>
  internal static bool BaseResolved;
  internal static ulong BaseAddress;
  /// <summary>
  /// When true, RegisterRegions stops before its first region. Nothing here sets it.
  /// </summary>
  internal static bool UseFallbackScan;
  /// <summary>
  /// Flat list of triples (saved word, length, offset). It stays null until VerifyInstallation
  /// runs.
  /// </summary>
  private static ArrayList? collectedEntries;

  private static uint ReadModuleUInt32(ulong baseAddress, uint offset, uint position)
  {
    // The address is base plus region offset plus position within the region. The signed read is
    // cast to keep its bit pattern.
    return (uint) Marshal.ReadInt32(new IntPtr((long) baseAddress + offset + position));
  }

  private static byte ReadModuleByte(ulong baseAddress, uint offset, uint position)
  {
    return Marshal.ReadByte(new IntPtr((long) baseAddress + offset + position));
  }

  internal static void ProcessCollectedEntries()
  {
    // Before VerifyInstallation has run there is nothing to replay.
    if (collectedEntries == null)
      return;
    if (!BaseResolved)
      DetectPlatformAndResolve();
    ulong baseAddress = BaseAddress;
    int index = 0;
    // RegisterRegions always adds three items per region, so stepping by three stays aligned.
    while (index < collectedEntries.Count)
    {
      uint value = (uint) collectedEntries[index];
      uint length = (uint) collectedEntries[index + 1];
      uint offset = (uint) collectedEntries[index + 2];
      IntPtr address = new IntPtr(offset + (long) baseAddress);
      p2c6_bx74kanf1wefpp1pfl.ns1b6b26fq683g8djjut9z7y4ikhwg(address, value, length);
      index += 3;
    }
    p2c6_bx74kanf1wefpp1pfl.pqz7jjygag8cdx7o7lzhez();
  }

  internal static void CaptureModuleHandle()
  {
    // A zero handle leaves BaseResolved false and BaseAddress unchanged.
    IntPtr handle = Marshal.GetHINSTANCE(typeof (ModuleBaseProbe).Module);
    if (handle.ToInt64() == 0L)
      return;
    BaseAddress = (ulong) handle.ToInt64();
    BaseResolved = true;
  }

  internal static void FindHostModuleBase()
  {
    ProcessModuleCollection modules = Process.GetCurrentProcess().Modules;
    Assembly executingAssembly = Assembly.GetExecutingAssembly();
    foreach (ProcessModule module in modules)
    {
      // If no loaded module's path matches the assembly location, the base stays unresolved.
      if (module.FileName.Equals(executingAssembly.Location))
      {
        IntPtr baseAddress = module.BaseAddress;
        BaseAddress = (ulong) baseAddress.ToInt64();
        BaseResolved = true;
        break;
      }
    }
  }

  internal static void DetectPlatformAndResolve()
  {
    bool isUnixLike = Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;
    if (!isUnixLike)
    {
      CaptureModuleHandle();
      return;
    }
    FindHostModuleBase();
  }

  internal static void VerifyInstallation()
  {
    uint rotation = 0u;
    uint checksum = 0u;
    if (!BaseResolved)
      DetectPlatformAndResolve();
    ulong baseAddress = BaseAddress;
    int index = 0;
    bool isUnixLike = Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;

    // The table holds offset and length pairs and ends at an offset of uint.MaxValue. The first
    // pair is read before the loop.
    uint[] table = !isUnixLike ? CipherTables.kr : CipherTables.j5erg_df8gjw;
    uint offset = table[index];
    index++;
    uint length = table[index];
    p2c6_bx74kanf1wefpp1pfl.yzndxgs72oqmtplouj2cab();
    while (offset != uint.MaxValue)
    {
      if (length != 0u)
      {
        uint position = 0u;
        while (length >= 4u)
        {
          uint word = ReadModuleUInt32(baseAddress, offset, position);
          length -= 4u;
          // Rotation is masked to 0..31. At 0, C# masks the shift count 32 to 0, so the word is
          // OR-ed with itself and stays unchanged.
          word = word << (int) rotation | word >> 32 - (int) rotation;
          position += 4u;
          checksum += word ^ rotation;
          rotation = (rotation ^ checksum) & 31u;
        }
        // Trailing bytes are handled here. For example, a length of 7 gives one word above and
        // three bytes here.
        while (length != 0u)
        {
          uint value = ReadModuleByte(baseAddress, offset, position);
          value = value << (int) rotation | value >> 32 - (int) rotation;
          checksum += value;
          length--;
          // OR-ing with 1 keeps the multiplier odd, so an odd rotation stays nonzero.
          rotation = rotation * (checksum | 1u) & 31u;
          position++;
        }
      }
      index++;
      offset = table[index];
      index++;
      length = table[index];
    }

    p2c6_bx74kanf1wefpp1pfl.r4e95ulcpfs9l2a3haghx1();
    // The computed sum is stored before the comparison, whether or not it matches.
    CipherTables.a7eqacgwa1po7[0] = checksum;
    if (checksum != CipherTables.j702j384e2s[0])
    {
      MessageBox.Show("56:Installation is corrupt: please contact Fennovik support.", "56:Installation is corrupt: please contact Fennovik support.");
      // The exit code comes from the first element of the table.
      Environment.Exit(CipherTables.gfz5fos7[0]);
    }
    p2c6_bx74kanf1wefpp1pfl.ub4o7wzpfiytx4nxors5a4();

    ArrayList entries = new ArrayList();
    // The field is set before filling so that ProcessCollectedEntries sees these entries.
    collectedEntries = entries;
    RegisterRegions(!isUnixLike ? CipherTables.b8an0agt : CipherTables.sa8fnkgeyk, baseAddress, entries);
    RegisterRegions(!isUnixLike ? CipherTables.knxtfbw3 : CipherTables.tbrxenrv8f, baseAddress, entries);
    RegisterRegions(!isUnixLike ? CipherTables.swzbwq2z : CipherTables.xzwn_mkp23, baseAddress, entries);
  }

  private static void RegisterRegions(uint[] table, ulong baseAddress, ArrayList entries)
  {
    int index = 0;
    // The table holds key, length and offset triples. The loop ends on an offset of uint.MaxValue,
    // and the terminator's key and length are read as well.
    uint key = table[index];
    index++;
    uint length = table[index];
    index++;
    uint offset = table[index];
    index++;
    while (!UseFallbackScan && offset != uint.MaxValue)
    {
      IntPtr address = new IntPtr((long) baseAddress + offset);
      // The region's first word is recorded before the call that takes the key.
      entries.Add((object) ReadModuleUInt32(baseAddress, offset, 0u));
      entries.Add((object) length);
      entries.Add((object) offset);
      p2c6_bx74kanf1wefpp1pfl.ns1b6b26fq683g8djjut9z7y4ikhwg(address, key, length);
      key = table[index];
      index++;
      length = table[index];
      index++;
      offset = table[index];
      index++;
    }
  }
}

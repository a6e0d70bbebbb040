/*
 * Checks that chosen byte ranges of a separately loaded assembly's mapped image still hash to
 * expected values, then writes values into this class's own module image and keeps the words it
 * overwrites so they can be put back. ApplyPatches finds the base of this module and of the target
 * assembly, feeds each range from an offset/size table through SHA-256, and compares the digest
 * words with a stored table. It ends the process with a message box if the target can't be loaded
 * or any word differs. It then walks three patch tables and records what it overwrites in
 * patchRecords, which RestorePatches replays; RestorePatches does nothing before that list exists.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

internal class CodeIntegrityGuard
{
   /// <summary>
   /// Set only when Initialize gets a non-zero module handle; while false, the apply and restore
   /// paths run initialization again.
   /// </summary>
   internal static bool initialized;

   /// <summary>
   /// Base address of this class's module from GetHINSTANCE; every patch offset is added to it.
   /// </summary>
   internal static ulong imageBase;

   /// <summary>
   /// Checked before each patch entry; once true, no further entries are written or recorded.
   /// </summary>
   internal static bool patchingDisabled;

   /// <summary>
   /// Sentinel, set to ulong.MaxValue in the static constructor, that GetModuleBase returns on any
   /// failure.
   /// </summary>
   internal static ulong invalidAddress;

   /// <summary>
   /// Flat list of boxed uint triples in the order original word, size, offset; null until
   /// ApplyPatches reaches its patch stage, which makes RestorePatches a no-op.
   /// </summary>
   private static ArrayList patchRecords;

   /// <summary>
   /// The base, offset and position are summed into one address, so position steps through a range
   /// that starts at the offset.
   /// </summary>
   private static uint ReadUInt32(ulong baseAddress, uint offset, uint position)
   {
      return (uint)Marshal.ReadInt32(new IntPtr((long)baseAddress + offset + position));
   }

   /// <summary>
   /// Reads the four bytes one by one, so the array keeps the bytes in their memory order.
   /// </summary>
   private static byte[] ReadFourBytes(ulong baseAddress, uint offset, uint position)
   {
      byte[] bytes = new byte[4];
      bytes[0] = Marshal.ReadByte(new IntPtr((long)baseAddress + offset + position));
      bytes[1] = Marshal.ReadByte(new IntPtr((long)baseAddress + offset + position + 1L));
      bytes[2] = Marshal.ReadByte(new IntPtr((long)baseAddress + offset + position + 2L));
      bytes[3] = Marshal.ReadByte(new IntPtr((long)baseAddress + offset + position + 3L));
      return bytes;
   }

   private static byte ReadSingleByte(ulong baseAddress, uint offset, uint position)
   {
      return Marshal.ReadByte(new IntPtr((long)baseAddress + offset + position));
   }

   internal static void RestorePatches()
   {
      if (patchRecords == null)
      {
         return;
      }

      if (!initialized)
      {
         EnsureInitialized();
      }

      ulong moduleBase = imageBase;
      // Steps by three because each record takes three consecutive entries: entries 0 to 2 are the
      // first record's original word, size and offset.
      for (int index = 0; index < patchRecords.Count; index += 3)
      {
         // These unboxing casts hold because ApplyPatches only stores uint values in the list.
         uint originalValue = (uint)patchRecords[index];
         uint size = (uint)patchRecords[index + 1];
         uint offset = (uint)patchRecords[index + 2];
         IntPtr address = new IntPtr(offset + (long)moduleBase);
         p2c6_bx74kanf1wefpp1pfl.ns1b6b26fq683g8djjut9z7y4ikhwg(address, originalValue, size);
      }

      p2c6_bx74kanf1wefpp1pfl.pqz7jjygag8cdx7o7lzhez();
   }

   /// <summary>
   /// A zero handle or any exception, the three named types included, yields invalidAddress instead
   /// of throwing.
   /// </summary>
   internal static ulong GetModuleBase(string assemblyName)
   {
      IntPtr handle = IntPtr.Zero;
      try
      {
         Assembly assembly = Assembly.Load(assemblyName);
         handle = Marshal.GetHINSTANCE(assembly.ManifestModule);
         if (handle.ToInt64() != 0L)
         {
            return (ulong)handle.ToInt64();
         }
         return invalidAddress;
      }
      catch (FileNotFoundException)
      {
         return invalidAddress;
      }
      catch (FileLoadException)
      {
         return invalidAddress;
      }
      catch (BadImageFormatException)
      {
         return invalidAddress;
      }
      catch (Exception)
      {
         return invalidAddress;
      }
   }

   /// <summary>
   /// Leaves initialized false on a zero handle, so the next caller tries again.
   /// </summary>
   internal static void Initialize()
   {
      IntPtr moduleHandle = Marshal.GetHINSTANCE(typeof(CodeIntegrityGuard).Module);
      if (moduleHandle.ToInt64() == 0L)
      {
         return;
      }

      imageBase = (ulong)moduleHandle.ToInt64();
      initialized = true;
   }

   internal static void EnsureInitialized()
   {
      Initialize();
   }

   internal static void ApplyPatches()
   {
      SHA256 sha = SHA256.Create();
      byte[] buffer = new byte[4];
      f6qkgt decoder = new f6qkgt();
      if (!initialized)
      {
         EnsureInitialized();
      }

      ulong ownBase = imageBase;

      // The table holds two halves of equal length; each name byte is a first-half byte XORed with
      // the byte at the same index in the second half.
      int nameLength = nhpwax4_5ugfqk7icmz4b_7tl.l_c1bxv9ryt8x1gd9jefsol.Length / 2;
      byte[] nameBytes = new byte[nameLength];
      for (int left = 0, right = nameLength; left < nameLength; left++, right++)
      {
         nameBytes[left] = (byte)(nhpwax4_5ugfqk7icmz4b_7tl.l_c1bxv9ryt8x1gd9jefsol[left] ^ nhpwax4_5ugfqk7icmz4b_7tl.l_c1bxv9ryt8x1gd9jefsol[right]);
      }

      string targetName = Encoding.ASCII.GetString(nameBytes);
      ulong targetBase = GetModuleBase(targetName);
      // Exits with the stored code before any hashing if the assembly can't be resolved.
      if (targetBase == invalidAddress)
      {
         MessageBox.Show("57:Installation is corrupt: please contact Fennovik support.", "57:Installation is corrupt: please contact Fennovik support.");
         Environment.Exit(nhpwax4_5ugfqk7icmz4b_7tl.dhi7oe4p[0]);
      }

      // Range entries come in (offset, size) pairs that pass through the decoder before use; a
      // decoded offset of uint.MaxValue ends the list.
      uint[] range = new uint[2];
      int index = 0;
      uint[] table = nhpwax4_5ugfqk7icmz4b_7tl.wr;
      range[0] = table[index];
      index++;
      range[1] = table[index];
      decoder.d7j3fz(ref range, ref nhpwax4_5ugfqk7icmz4b_7tl.y);
      uint offset = range[0];
      uint size = range[1];
      p2c6_bx74kanf1wefpp1pfl.yzndxgs72oqmtplouj2cab();
      while (offset != uint.MaxValue)
      {
         if (size != 0u)
         {
            uint position = 0u;
            // Hashes whole 4-byte chunks, then at most three leftover bytes; a size of 10 gives
            // two chunks and a 2-byte tail.
            while (size >= 4u)
            {
               buffer = ReadFourBytes(targetBase, offset, position);
               sha.TransformBlock(buffer, 0, 4, buffer, 0);
               size -= 4u;
               position += 4u;
            }

            int count = 0;
            while (size != 0u)
            {
               buffer[count] = ReadSingleByte(targetBase, offset, position);
               size--;
               position++;
               count++;
            }

            // The tail reuses the start of buffer, and only its first count bytes are hashed.
            if (count > 0)
            {
               sha.TransformBlock(buffer, 0, count, buffer, 0);
            }
         }

         // Moves to the next pair: the first pair sits at indexes 0 and 1, the next at 2 and 3.
         index++;
         range[0] = table[index];
         index++;
         range[1] = table[index];
         decoder.d7j3fz(ref range, ref nhpwax4_5ugfqk7icmz4b_7tl.y);
         offset = range[0];
         size = range[1];
      }

      p2c6_bx74kanf1wefpp1pfl.r4e95ulcpfs9l2a3haghx1();
      // An empty final block finishes the digest over everything fed in through TransformBlock.
      sha.TransformFinalBlock(buffer, 0, 0);
      byte[] hash = sha.Hash;

      int wordIndex = 0;
      // Splits the SHA-256 digest into eight little-endian words, so bytes 01 02 03 04 become
      // 0x04030201.
      for (int byteIndex = 0; byteIndex < hash.Length; byteIndex += sizeof(uint))
      {
         uint word = 0u;
         for (int shift = 0; shift < sizeof(uint); shift++)
         {
            word |= (uint)hash[byteIndex + shift] << shift * 8;
         }
         nhpwax4_5ugfqk7icmz4b_7tl.tgxd2nweesm7u[wordIndex++] = word;
      }

      // Only as many words as the stored byte length allows are compared, so a smaller length
      // checks just a prefix of the digest.
      int wordCount = nhpwax4_5ugfqk7icmz4b_7tl.yunxkmxo[0] / sizeof(uint);
      for (int compareIndex = 0; compareIndex < wordCount; compareIndex++)
      {
         if (nhpwax4_5ugfqk7icmz4b_7tl.tgxd2nweesm7u[compareIndex] != nhpwax4_5ugfqk7icmz4b_7tl.i872lb76ez[compareIndex])
         {
            MessageBox.Show("57:Installation is corrupt: please contact Fennovik support.", "57:Installation is corrupt: please contact Fennovik support.");
            Environment.Exit(nhpwax4_5ugfqk7icmz4b_7tl.dhi7oe4p[0]);
         }
      }

      p2c6_bx74kanf1wefpp1pfl.ub4o7wzpfiytx4nxors5a4();
      // The list is created only after the hash check passes, so RestorePatches stays a no-op if
      // the process exits earlier.
      patchRecords = new ArrayList();

      // Patch tables hold (value, size, offset) triples read without the decoder; an offset of
      // uint.MaxValue ends each table.
      table = nhpwax4_5ugfqk7icmz4b_7tl.sk12imix;
      index = 0;
      uint value = table[index];
      index++;
      size = table[index];
      index++;
      offset = table[index];
      index++;
      while (!patchingDisabled && offset != uint.MaxValue)
      {
         IntPtr address = new IntPtr((long)ownBase + offset);
         // Saves the full 32-bit word before the write, whatever the size, so a restore writes
         // that word back with the same size.
         patchRecords.Add(ReadUInt32(ownBase, offset, 0u));
         patchRecords.Add(size);
         patchRecords.Add(offset);
         p2c6_bx74kanf1wefpp1pfl.ns1b6b26fq683g8djjut9z7y4ikhwg(address, value, size);
         value = table[index];
         index++;
         size = table[index];
         index++;
         offset = table[index];
         index++;
      }

      // Second table, same triple layout and same record-then-write step.
      table = nhpwax4_5ugfqk7icmz4b_7tl.huy_de_r;
      index = 0;
      value = table[index];
      index++;
      size = table[index];
      index++;
      offset = table[index];
      index++;
      while (!patchingDisabled && offset != uint.MaxValue)
      {
         patchRecords.Add(ReadUInt32(ownBase, offset, 0u));
         patchRecords.Add(size);
         patchRecords.Add(offset);
         IntPtr address = new IntPtr((long)ownBase + offset);
         p2c6_bx74kanf1wefpp1pfl.ns1b6b26fq683g8djjut9z7y4ikhwg(address, value, size);
         value = table[index];
         index++;
         size = table[index];
         index++;
         offset = table[index];
         index++;
      }

      // Third table, handled the same way; its records join the same list after the first two
      // tables.
      table = nhpwax4_5ugfqk7icmz4b_7tl.a794h6h4;
      index = 0;
      value = table[index];
      index++;
      size = table[index];
      index++;
      offset = table[index];
      index++;
      while (!patchingDisabled && offset != uint.MaxValue)
      {
         IntPtr address = new IntPtr((long)ownBase + offset);
         patchRecords.Add(ReadUInt32(ownBase, offset, 0u));
         patchRecords.Add(size);
         patchRecords.Add(offset);
         p2c6_bx74kanf1wefpp1pfl.ns1b6b26fq683g8djjut9z7y4ikhwg(address, value, size);
         value = table[index];
         index++;
         size = table[index];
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
      initialized = false;
      imageBase = 0UL;
      patchingDisabled = false;
      invalidAddress = ulong.MaxValue;
      patchRecords = null;
   }
}

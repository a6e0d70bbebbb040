using System;
using System.IO;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Details read from the headers of a portable executable file.
    /// </summary>
    public class PEDetails
    {
        public PEDetails(string path)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                // e_lfanew at 0x3C points at the "PE\0\0" signature; the COFF header's
                // TimeDateStamp follows it at offset 8, in seconds since 1970 (UTC).
                reader.BaseStream.Position = 0x3C;
                reader.BaseStream.Position = reader.ReadInt32();
                if (reader.ReadUInt32() != 0x00004550)
                    return;
                reader.BaseStream.Position += 4;
                BuildDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(reader.ReadUInt32());
            }
        }

        /// <summary>
        /// The link time stamp, or null when the file is no PE image.
        /// </summary>
        public DateTime? BuildDate { get; private set; }
    }
}

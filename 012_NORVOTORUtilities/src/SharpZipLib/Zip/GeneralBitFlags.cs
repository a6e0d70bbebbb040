using System;

namespace NORVOTOR.Utilities.SharpZipLib.Zip
{
    /// <summary>
    /// Defines known values for the <see cref="ZipEntry.Flags">general purpose bit flag</see> of a Zip header.
    /// </summary>
    /// <remarks>
    /// Bit 0 if set indicates that the file is encrypted
    /// Bit 1-2 Only used if bit 0 is set<br/>
    /// For method 6 - Imploding<br/>
    ///   Bit 1 if set indicates an 8k sliding dictionary is used.  If clear a 4k dictionary is used<br/>
    ///   Bit 2 if set indicates 3 Shannon-Fanno trees were used to encode the sliding dictionary, 2 otherwise<br/>
    /// For method 8 and 9 - Deflating<br/>
    ///   Bit 2 Bit 1<br/>
    ///     0     0    Normal compression was used<br/>
    ///     0     1    Maximum compression was used<br/>
    ///     1     0    Fast compression was used<br/>
    ///     1     1    Superfast compression was used<br/>
    /// For method 14 - LZMA<br/>
    ///     1     0    An end of stream (EOS) marker is used to mark the end of the compressed data.<br/>
    ///          If clear it is not used.<br/>
    /// All other bits should be set to 0
    /// </remarks>
    [Flags]
    public enum GeneralBitFlags
    {
        /// <summary>
        /// Bit 0 if set indicates that the file is encrypted
        /// </summary>
        Encrypted = 0x0001,

        /// <summary>
        /// Bits 1 and 2 - Only used if bit 0 is set<br/>
        /// For method 6 - Imploding<br/>
        ///   Bit 1 if set indicates an 8k sliding dictionary is used.  If clear a 4k dictionary is used<br/>
        ///   Bit 2 if set indicates 3 Shannon-Fanno trees were used to encode the sliding dictionary, 2 otherwise<br/>
        /// For method 8 and 9 - Deflating<br/>
        ///   Bit 2 Bit 1<br/>
        ///     0     0    Normal compression was used<br/>
        ///     0     1    Maximum compression was used<br/>
        ///     1     0    Fast compression was used<br/>
        ///     1     1    Super fast compression was used
        /// </summary>
        Method = 0x0006, // 2, 4

        /// <summary>
        /// Bit 3 if set indicates a trailing data desciptor is appended to the entry data
        /// </summary>
        Descriptor = 0x0008, // 8

        /// <summary>
        /// Bit 4 is reserved for use with method 8 for enhanced deflation
        /// </summary>
        ReservedPKware4 = 0x0010,  // 16

        /// <summary>
        /// Bit 5 if set indicates the file contains compressed patch data
        /// Requires version 2.7 or greater.
        /// </summary>
        Patched = 0x0020, // 32

        /// <summary>
        /// Bit 6 if set indicates strong encryption has been used for this entry.
        /// </summary>
        StrongEncryption = 0x0040, // 64

        /// <summary>
        /// Bit 7 is currently unused
        /// </summary>
        Unused7 = 0x0080, // 128

        /// <summary>
        /// Bit 8 is currently unused
        /// </summary>
        Unused8 = 0x0100, // 256

        /// <summary>
        /// Bit 9 is currently unused
        /// </summary>
        Unused9 = 0x0200, // 512

        /// <summary>
        /// Bit 10 is currently unused
        /// </summary>
        Unused10 = 0x0400, // 1024

        /// <summary>
        /// Bit 11 if set indicates the filename and
        /// comment fields for this file must be encoded using UTF-8.
        /// </summary>
        UnicodeText = 0x0800, // 2048

        /// <summary>
        /// Bit 12 is documented as being reserved by PKware for enhanced compression.
        /// </summary>
        EnhancedCompress = 0x1000,// 4096

        /// <summary>
        /// Bit 13 if set indicates that values in the local header are masked to hide
        /// their actual values, and the central directory is encrypted.
        /// </summary>
        /// <remarks>
        /// Used when encrypting and Strong encryption is specified - see PKware
        /// appnote.txt 
        /// </remarks>
        HeaderMasked = 0x2000,// 8192

        /// <summary>
        /// Bit 14 is documented as being reserved for use by PKware
        /// </summary>
        ReservedPkware14 = 0x4000,// 16384

        /// <summary>
        /// Bit 15 is documented as being reserved for use by PKware
        /// </summary>
        ReservedPkware15 = 0x8000,// 32768
    }
}

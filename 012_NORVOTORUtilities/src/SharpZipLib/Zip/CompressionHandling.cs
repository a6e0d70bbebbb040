using System.Linq;
using NORVOTOR.Utilities.SharpZipLib.Zip.Compression;

namespace NORVOTOR.Utilities.SharpZipLib.Zip
{
    /// <summary>
    /// Defines known values for the <see cref="CompressionMethod">Compression method</see> to use for entry storage.
    /// </summary>
    public enum CompressionMethod
    {
        /// <summary>
        /// No compression is being used.  
        /// </summary>
        Stored = 0,

        /// <summary>
        /// Compression using the <see cref="Compression.Deflater">Defacto standard</see> is being used.
        /// </summary>
        Deflated = 8,

        /// <summary>
        /// A macro to indicate 64 bit deflation is in use rather than the standard 32 bit version.
        /// </summary>
        Deflate64 = 9,

        /// <summary>
        /// Bzip2 compression has been used.  This compression is normally only
        /// used to decompress an archive rather than to create one.
        /// </summary>
        BZip2 = 11,

        /// <summary>
        /// WinzZip AES encryption.
        /// A reference class is included in the SharpZipLib distribution for AES format decryption.
        /// Refer to the AES readme and the zipaes.cs and ZipaesStreamTest.cs for more information.
        /// The proper version of ICSharpCode.SahrpZipLib.Zip.ZipaesStreamTest.dll can be built from the SharpZipLib fork on github at 
        /// https://github.com/icsharpcode/SharpZipLib
        /// </summary>
        WinZipAES = 99  // Decryption only
    }

    /// <summary>
    /// Identifies the encryption algorithm used for an entry
    /// </summary>
    public enum EncryptionAlgorithm
    {
        /// <summary>
        /// No encryption has been used.
        /// </summary>
        None = 0,
        /// <summary>
        /// Encrypted using PKZIP 2.0 or 'classic' encryption.
        /// </summary>
        PkzipClassic = 1,
        /// <summary>
        /// DES encryption has been used.
        /// </summary>
        Des = 0x6601,
        /// <summary>
        /// RC2 encryption has been used for encryption.
        /// </summary>
        RC2 = 0x6602,
        /// <summary>
        /// Triple DES encryption with 168 bit keys has been used for this entry.
        /// </summary>
        TripleDes168 = 0x6603,
        /// <summary>
        /// Triple DES with 112 bit keys has been used for this entry.
        /// </summary>
        TripleDes112 = 0x6609,
        /// <summary>
        /// AES 128 has been used for encryption.
        /// </summary>
        Aes128 = 0x660e,
        /// <summary>
        /// AES 192 has been used for encryption.
        /// </summary>
        Aes192 = 0x660f,
        /// <summary>
        /// AES 256 has been used for encryption.
        /// </summary>
        Aes256 = 0x6610,
        /// <summary>
        /// RC2 corrected has been used for encryption.
        /// </summary>
        RC2Corrected = 0x6702,
        /// <summary>
        /// Blowfish has been used for encryption.
        /// </summary>
        Blowfish = 0x6720,
        /// <summary>
        /// Twofish has been used for encryption.
        /// </summary>
        Twofish = 0x6721,
        /// <summary>
        /// RC4 has been used for encryption.
        /// </summary>
        RC4 = 0x6801,
        /// <summary>
        /// An unknown algorithm has been used for encryption.
        /// </summary>
        Unknown = 0xffff
    }
}

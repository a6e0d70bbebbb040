/*
 * Converts a string to GZip-compressed UTF-8 bytes and back again. Each method nests MemoryStream
 * and GZipStream in using blocks and reads the output only after the GZip stream has been closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    public static class Compression
    {
        //----------------------------------------------------------------------
        public static byte[] Compress(string source)
        {
            // A null source throws while it is being encoded.
            using (Stream sourceStream = new MemoryStream(Encoding.UTF8.GetBytes(source)))
            {
                using (var memoryStream = new MemoryStream())
                {
                    // Uses default compression level (optimized for 
                    //  compression ratio vs compression persecond speed)
                    using (GZipStream gzipStream = 
                        new GZipStream(memoryStream, CompressionLevel.Optimal))
                    {
                        sourceStream.CopyTo(gzipStream);
                    }
                    // This read comes after the GZip stream is disposed, because disposing writes
                    // the final block and footer. MemoryStream.ToArray still works after the
                    // stream is closed.
                    return memoryStream.ToArray();
                }
            }
        }
        //----------------------------------------------------------------------
        public static string Uncompress(byte[] bytes)
        {
            using (Stream sourceStream = new MemoryStream(bytes))
            {
                using (var memoryStream = new MemoryStream())
                {
                    using (GZipStream gzipStream = 
                        new GZipStream(sourceStream, CompressionMode.Decompress))
                    {
                        // The input must be GZip data, otherwise decompression throws
                        // InvalidDataException.
                        gzipStream.CopyTo(memoryStream);
                    }
                    // The bytes are decoded as UTF-8, the same encoding Compress used.
                    return Encoding.UTF8.GetString(memoryStream.ToArray());
                }
            }
        }
    }
}

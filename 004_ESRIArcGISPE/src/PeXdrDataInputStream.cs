using System;
using System.Linq;
using System.IO;

namespace ESRI.ArcGIS.PE
{
    class PeXdrDataInputStream
    {
        private FileStream fs = null;
        private BinaryReader rfp = null;
        private bool mustFlip = false;

        internal PeXdrDataInputStream()
        {
            fs = null;
            rfp = null;
            mustFlip = false;
        }

        internal void setFlip(bool flip)
        {
            mustFlip = flip;
        }

        /// <summary>
        /// Returns -1 only when the file is not found. Other IO errors, such as access denied,
        /// propagate as exceptions.
        /// </summary>
        internal int open(string path)
        {
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                rfp = new BinaryReader(fs);
            }
            catch (FileNotFoundException)
            {
                fs = null;
                rfp = null;
            }
            if (rfp == null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Throws if open was never called or did not succeed, because fs is null then.
        /// </summary>
        internal void close()
        {
            fs.Close();
        }

        internal void seek(long offset)
        {
            fs.Seek(offset, SeekOrigin.Begin);
        }

        internal void skip(long offset)
        {
            fs.Seek(offset, SeekOrigin.Current);
        }

        /// <summary>
        /// Reads a string of bytes from stream
        /// </summary>
        /// <param name="numBytes">int, size of string to read</param>
        /// <returns>Hyphen-delimited hexadecimal string</returns>
        internal string readString(int numBytes)
        {
            // Returns null on a short read. Otherwise the bytes come back as "AA-BB-..." hex text
            // rather than being decoded as characters.
            byte[] bytes = new byte[numBytes];
            if (rfp.Read(bytes, 0, numBytes) != numBytes)
            {
                return null;
            }
            return BitConverter.ToString(bytes);
        }

        /// <summary>
        /// Read a byte of data from the stream
        /// </summary>
        /// <returns>int, the byte</returns>
        internal int readByte()
        {
            return rfp.ReadByte();
        }

        /// <summary>
        /// Reads a number of bytes from the stream
        /// </summary>
        /// <param name="buf">byte array to place values into</param>
        /// <param name="numBytes">int, number of bytes to read</param>
        /// <returns>0 on success, -1 on failure</returns>
        internal int readByteArray(byte[] buf, int numBytes)
        {
            if (rfp.Read(buf, 0, numBytes) != numBytes)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Read a 4-byte int from the stream 
        /// </summary>
        /// <returns>4-byte int from the stream </returns>
        internal int readInt()
        {
            // Read a 4-byte int from the stream 
            return rfp.ReadInt32();
        }

        /// <summary>
        /// Read a 4-byte int from the stream and swap if necessary.
        /// </summary>
        /// <returns>4-byte int from the stream </returns>
        internal int readIntFlip()
        {
            int val = readInt();
            if (mustFlip)
            {
                val = PeSwap.pe_swap4_int(val);
            }
            return val;
        }

        /// <summary>
        /// Reads number of ints from stream into an array of ints
        /// </summary>
        /// <param name="array">int[], array to read values into</param>
        /// <param name="num">number of ints to read</param>
        /// <returns>0 on success</returns>
        internal int readIntArray(int[] array, int num)
        {
            // The array must hold at least num elements. A read past the end of the stream throws
            // EndOfStreamException instead of returning an error code.
            int i;
            for (i = 0; i < num; i++)
            {
                array[i] = readInt();
            }
            return 0;
        }

        /// <summary>
        /// Reads number of ints from stream into an array of ints and swaps if necessary
        /// </summary>
        /// <param name="array">int[], array to read values into</param>
        /// <param name="num">number of ints to read</param>
        /// <returns>0 on success</returns>
        internal int readIntArrayFlip(int[] array, int num)
        {
            int i;
            for (i = 0; i < num; i++)
            {
                array[i] = readIntFlip();
            }
            return 0;
        }

        /// <summary>
        /// Read a 4-byte float from the stream.
        /// </summary>
        /// <returns>float from the stream </returns>
        internal float readFloat()
        {
            return rfp.ReadSingle();
        }

        /// <summary>
        /// Read a 4-byte float from the stream and swap if necessary.
        /// </summary>
        /// <returns>float from the stream </returns>
        internal float readFloatFlip()
        {
            float val = readFloat();
            if (mustFlip)
            {
                val = PeSwap.pe_swap4_flt(val);
            }
            return val;
        }

        /// <summary>
        /// Reads number of floats from stream into an array of floats
        /// </summary>
        /// <param name="array">float[], array to read values into</param>
        /// <param name="num">number of floats to read</param>
        /// <returns>0 on success</returns>
        internal int readFloatArray(float[] array, int num)
        {
            int i;
            for (i = 0; i < num; i++)
            {
                array[i] = readFloat();
            }
            return 0;
        }

        /// <summary>
        /// Reads number of floats from stream into an array of floats and swaps if necessary
        /// </summary>
        /// <param name="array">float[], array to read values into</param>
        /// <param name="num">number of floats to read</param>
        /// <returns>0 on success</returns>
        internal int readFloatArrayFlip(float[] array, int num)
        {
            int i;
            for (i = 0; i < num; i++)
            {
                array[i] = readFloatFlip();
            }
            return 0;
        }

        /// <summary>
        /// Read an 8-byte double from the stream
        /// </summary>
        /// <returns>double from the stream </returns>
        internal double readDouble()
        {
            // Read an 8-byte double from the stream
            return rfp.ReadDouble();
        }

        /// <summary>
        /// Read an 8-byte double from the stream and swap if necessary.
        /// </summary>
        /// <returns>double from the stream </returns>
        internal double readDoubleFlip()
        {
            double val = readDouble();
            if (mustFlip)
            {
                val = PeSwap.pe_swap8_dbl(val);
            }
            return val;
        }

        /// <summary>
        /// Reads number of doubles from stream into an array of doubles
        /// </summary>
        /// <param name="array">double[], array to read values into</param>
        /// <param name="num">number of doubles to read</param>
        /// <returns>0 on success</returns>
        internal int readDoubleArray(double[] array, int num)
        {
            int i;
            for (i = 0; i < num; i++)
            {
                array[i] = readDouble();
            }
            return 0;
        }

        /// <summary>
        /// Reads number of doubles from stream into an array of doubles and swaps if necessary
        /// </summary>
        /// <param name="array">double[], array to read values into</param>
        /// <param name="num">number of doubles to read</param>
        /// <returns>0 on success</returns>
        internal int readDoubleArrayFlip(double[] array, int num)
        {
            int i;
            for (i = 0; i < num; i++)
            {
                array[i] = readDoubleFlip();
            }
            return 0;
        }
    }
}

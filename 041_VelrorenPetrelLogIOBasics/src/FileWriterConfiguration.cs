/*
 * Holds the settings a file writer is configured with: a destination given as a file name or a
 * stream, a default numeric precision and a flag for index order. Each constructor sets only one
 * destination, so the other stays null until its setter is called. Setters apply the same null and
 * empty checks as the constructors, and precision must be positive.
 */
using System;
using System.IO;

namespace Velroren.Petrel.Log.IO.Basics
{
    /// <summary>
    /// This class is used to configure the <see cref="FileWriter{T, X}"/>. Specifically,
    /// it allows to configure the destination stream and the default precision for 
    /// numeric output.
    /// </summary>
    public class FileWriterConfiguration
    {
        public FileWriterConfiguration(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(SR.NullFileNameException);
            }

            // Null was already rejected above, so this rejects only a zero-length name; a name
            // made of spaces still passes.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException(SR.InvalidFileNameException);
            }

            m_FileName = fileName;
        }

        /// <summary>
        /// Leaves FileName null, just as the file-name constructor leaves Stream null.
        /// </summary>
        public FileWriterConfiguration(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(SR.NullStreamException);
            }

            m_Stream = stream;
        }

        public string FileName
        {
            get
            {
                return m_FileName;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(SR.NullFileNameException);
                }

                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(SR.InvalidFileNameException);
                }

                m_FileName = value;
            }
        }

        public Stream Stream
        {
            get
            {
                return m_Stream;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(SR.NullStreamException);
                }

                m_Stream = value;
            }
        }

        public int DefaultNumberPrecision
        {
            get
            {
                return m_DefaultNumberPrecision;
            }

            set
            {
                // Rejects zero and negatives: 3 is stored, while 0 or -1 throws.
                if (value <= 0)
                {
                    throw new InvalidDataException(SR.InvalidPrecisionNumber);
                }

                m_DefaultNumberPrecision = value;
            }
        }

        /// <summary>
        /// Indicates if the index is written in increasing order.
        /// </summary>
        public bool WriteIncreasingIndex { get; set; }

        /// <summary>
        /// Has no initializer, so the getter returns 0 until a positive value is assigned.
        /// </summary>
        private int m_DefaultNumberPrecision;

        private string m_FileName;

        private Stream m_Stream;
    }
}

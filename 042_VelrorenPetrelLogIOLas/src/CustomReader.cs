namespace Velroren.Petrel.Log.IO.Las
{
	#region Namespace

	using System;
	using System.IO;

	#endregion Namespace

	/// <summary>
	/// Custom StreamReader to read las file.
	/// </summary>
	internal class CustomReader : IDisposable
	{
		#region Constants

		/// <summary>
		/// Characters per read. It is also the size of the per-line scratch array, which cannot
		/// overflow because that array is emptied whenever the buffer is reloaded.
		/// </summary>
		private const int BUFFER_SIZE = 1024;

		#endregion Constants

		#region Fields

		private readonly char[] m_Buffer = new char[BUFFER_SIZE];
		private readonly long m_FileLength;
		private long m_BufferOffset;
		private int m_BufferSize;
		private bool m_Disposed;
		private StreamReader m_File;
		private bool m_EOFFlag = true;
		private long m_LastOffset;
		private long m_Offset;
		private long m_Position;
		private bool m_isBufferOffsetDone;
		private int m_double_byte_count;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomReader"/> class.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public CustomReader(string fileName)
		{
			try
			{
				// ReadWrite sharing lets the file be opened while another process still has it
				// open for writing.
				var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				m_File = new StreamReader(fs);
				m_FileLength = fs.Length;
				m_isBufferOffsetDone = false;
				m_double_byte_count = 0;
			}
			catch (Exception)
			{
				throw;
			}

			m_Position = 0;
			m_EOFFlag = false;
			m_BufferSize = 0;
			m_BufferOffset = 0;
			// Fills the first buffer. An empty file leaves EOF true straight away.
			LoadBuffer();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the current offset.
		/// </summary>
		/// <value>The current offset.</value>
		public long CurrentOffset
		{
			get
			{
				return m_Offset;
			}

			set
			{
				// Keeps the previous offset so ResetGetNextLine can return to it.
				m_LastOffset = m_Offset;
				var offset = m_File.BaseStream.Seek(value, SeekOrigin.Begin);
				m_Offset = offset;
				m_BufferOffset = offset;
				m_double_byte_count = 0;
				// Buffered characters are dropped after the seek. Otherwise the next reload would
				// return text from the old position.
				m_File.DiscardBufferedData();
				LoadBuffer();
			}
		}

		/// <summary>
		/// Gets a value indicating whether [EOF flag].
		/// </summary>
		/// <value><c>true</c> if [EOF flag]; otherwise, <c>false</c>.</value>
		public bool EOF
		{
			get
			{
				return m_EOFFlag;
			}
		}

		/// <summary>
		/// Gets the length.
		/// </summary>
		/// <value>The length.</value>
		public long Length
		{
			get
			{
				return m_FileLength;
			}
		}

		#endregion Properties

		#region Finalizer

		/// <summary>
		/// Finalizes an instance of the <see cref="CustomReader"/> class.
		/// </summary>
		~CustomReader()
		{
			Dispose(false);
		}

		#endregion Finalizer

		#region Public Methods

		/// <summary>
		/// Disposes this instance resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Closes the streamReader.
		/// </summary>
		public void Close()
		{
			if (m_File != null)
			{
				m_File.Close();
				m_File = null;
				m_Position = 0;
				m_EOFFlag = true;
				m_BufferSize = 0;
			}
		}

		/// <summary>
		/// Loads the buffer.
		/// </summary>
		/// <returns>True if loads successfully else False.</returns>
		private bool LoadBuffer()
		{
			// Until a character at or above 128 is seen, the buffer start is read from the stream.
			// After that it is advanced by character counts instead.
			if (!m_isBufferOffsetDone)
			{
				m_BufferOffset = m_File.BaseStream.Position;
			}

			m_Position = 0;
			m_BufferSize = m_File.Read(m_Buffer, 0, BUFFER_SIZE);

			// check for EOF
			if (m_BufferSize == 0)
			{
				// flag EOF
				m_EOFFlag = true;
				return false;
			}

			m_EOFFlag = false;
			return true;
		}

		/// <summary>
		/// Resets the next line.
		/// </summary>
		public void ResetGetNextLine()
		{
			// Steps back one line. Setting the offset reseeks and reloads, so this is skipped when
			// nothing moved.
			if (CurrentOffset != m_LastOffset)
			{
				CurrentOffset = m_LastOffset;
			}
		}

		/// <summary>
		/// Gets the next line from StreamReader.
		/// </summary>
		/// <returns>Next line as string.</returns>
		public string GetNextLine()
		{
			string line = string.Empty;
			char[] in_lineBuffer = new char[BUFFER_SIZE];
			int occurrence = 0;
			System.Collections.Generic.List<char> char_masking_buffer = new System.Collections.Generic.List<char>();

			char letter;
			bool lineEndReached = false;

			// Run the loop until the line end is reached
			while (!lineEndReached)
			{
				letter = (char)m_Buffer[m_Position];

				// \r is truncated only after \n is encountered.
				if (letter.Equals('\n'))
				{
					// LineEnd mark found - line complete!
					lineEndReached = true;
				}
				else
				{
					// Normal character - add to buffer
					{
						// m_isBufferOffsetDone is set true when a Non-Ascii Symbol is found.
						// m_BufferOffset is used to update m_offset later while determine FilePosition
						if (letter >= 128)
						{
							m_isBufferOffsetDone = true;
						}

						if (letter >= 128)
						{
							// LogIO doesn't consider Unicode Non_ASCII characters.Such Non-ASCII characters are encoded as Multibye character. This case is occurred when the danish characters are present in the file.
							++m_double_byte_count;
						}

						in_lineBuffer[occurrence] = letter;
						++occurrence;
					}
				}

				// Advance cursor position
				++m_Position;

				// Before reloading, the partial line is moved to char_masking_buffer and the count
				// is reset. This keeps a line longer than one buffer whole.
				if (m_Position == m_BufferSize)
				{
					if (m_isBufferOffsetDone)
					{
						m_BufferOffset += m_BufferSize;
					}

					if (!LoadBuffer())
					{
						// No more data to load
						break;
					}
					else
					{
						char[] in_lineBuffer_temp = new char[occurrence];
						System.Array.Copy(in_lineBuffer, 0, in_lineBuffer_temp, 0, occurrence);
						char_masking_buffer.AddRange(in_lineBuffer_temp);

						occurrence = 0;
					}
				}
			}

			m_LastOffset = m_Offset;
			// Offset just past the newline, counting one byte per character. For example, with the
			// buffer at 0, the line "AB\r\n" ends with position 4, so the offset is 4.
			m_Offset = m_BufferOffset + m_Position;

			char[] temp_lineBuffer = new char[occurrence];
			System.Array.Copy(in_lineBuffer, 0, temp_lineBuffer, 0, occurrence);

			if (char_masking_buffer.Count > 0)
			{
				line = new string(char_masking_buffer.ToArray()) + new string(temp_lineBuffer);
			}
			else
			{
				line = new string(temp_lineBuffer);
			}

			// Removes the carriage return of CRLF endings and any trailing spaces. Leading spaces
			// stay.
			line = line.TrimEnd('\r', ' ');

			// It is observed that offset is wrong in case of Las files having Multibytes. In this case, offset is added with double_byte_count to sync with Notepad++.
			if (line.StartsWith("~A"))
			{
				// The count covers every character at or above 128 read since the last seek and is
				// added on each line that starts with ~A.
				m_Offset += m_double_byte_count;
			}

			return line;
		}

		#endregion Public Methods

		#region Non-Public Methods

		/// <summary>
		/// Disposes the resources.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> [disposing].</param>
		private void Dispose(bool disposing)
		{
			if (!m_Disposed)
			{
				if (disposing)
				{
					// Releases object references.
					CleanUp();

					// This object will be cleaned up by the Dispose method So call GC.SupressFinalize to
					// take this object off the finalization queue and prevent finalization code for this
					// object from executing a second time.
					GC.SuppressFinalize(this);
					m_Disposed = true;
				}
			}
		}

		/// <summary>
		/// Cleanup all local and managed resources.
		/// </summary>
		private void CleanUp()
		{
			Close();
		}
		#endregion Non-Public Methods
	}
}

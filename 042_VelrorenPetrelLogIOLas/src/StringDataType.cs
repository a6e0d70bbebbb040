namespace Velroren.Petrel.Log.IO.Las
{
	using System;
	using System.Text;
	using Velroren.Petrel.Log.Basics;

	/// <summary>
	/// <see cref="System.String"/> data type.
	/// </summary>
	internal class StringDataType : DataTypeBase
	{
		/// <summary>
		/// Initializes an instance of the <see cref="StringDataType"/> class.
		/// </summary>
		public StringDataType()
			: 
			base(typeof(String), "STRING", 512, false)
		{
		}

		/// <summary>
		/// Converts the data to <see cref="System.Byte"/> array from the specified byte array.
		/// </summary>
		/// <param name="userTypeData">The user data to convert the bytes from.</param>
		/// <param name="byteArray">The byte array to store the bytes.</param>
		public override void ConvertToByteArray(object userTypeData, byte[] byteArray)
		{
			// Anything that is not a string, including null, is written as an empty value with a
			// single zero length byte.
			string usedData = userTypeData as String;

			if (String.IsNullOrEmpty(usedData))
			{
				// Write the byte length
				Write7BitEncodedInt(0, byteArray, 0);
				return;
			}

			// The byte count is capped at 510 so that the length prefix (at most two bytes here)
			// plus the text fits the 512 byte field.
			int length = Math.Min(510, Encoding.UTF8.GetByteCount(usedData));

			// Write the byte length
			int index = Write7BitEncodedInt(length, byteArray, 0);
			
			// Write the bytes
			Array.Copy(Encoding.UTF8.GetBytes(usedData), 0, byteArray, index, length);
		}

		/// <summary>
		/// Converts the data to <see cref="System.String"/> from the given byte array.
		/// </summary>
		/// <param name="byteArray">The byte array to get the data from.</param>
		/// <returns>The converted data from the byte array.</returns>
		public override object ConvertFromByteArray(byte[] byteArray)
		{
			int length = 0;

			int index = Read7BitEncodedInt(ref length, byteArray, 0);
			if (length == 0)
			{
				return String.Empty;
			}

			// The length prefix is followed directly by the UTF-8 bytes, starting at the index
			// returned by the reader.
			return Encoding.UTF8.GetString(byteArray, index, length);
		}

		private static int Write7BitEncodedInt(int value, byte[] byteArray, int byteOffset)
		{
			// Write out an int 7 bits at a time. The high bit of the byte,
			// when on, tells reader to continue reading more bytes.
			uint v = (uint)value; // support negative numbers
			// Each byte carries 7 bits, low bits first, with the high bit set while more bytes
			// follow; 300 is written as 0xAC 0x02.
			while (v >= 0x80)
			{
				byteArray[byteOffset++] = (byte)(v | 0x80);
				v >>= 7;
			}
			byteArray[byteOffset++] = (byte)v;
			return byteOffset;
		}

		private static int Read7BitEncodedInt(ref int value, byte[] byteArray, int byteOffset)
		{
			value = 0;
			int shift = 0;
			byte b = 0;
			do
			{
				// Stops after five bytes, which is enough for any 32-bit value, so a run of
				// continuation bits cannot read on past that.
				if (shift == 5 * 7)
				{
					// ReadOutOfRange
					break;
				}

				b = byteArray[byteOffset++];
				value |= (b & 0x7F) << shift;
				shift += 7;
			} while ((b & 0x80) != 0);

			return byteOffset;
		}
	}
}

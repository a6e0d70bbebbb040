namespace Velroren.Petrel.Log.IO.Las
{
	#region Namespace

	using System;
	using System.Collections.Generic;
	using System.Globalization;

	#endregion Namespace

	/// <summary>
	/// IndexMapper class for max QC.
	/// </summary>
	internal class IndexMapper : IDisposable
	{
		#region Fields

		private readonly int m_FrameBufferSize;
		private readonly string m_SectionName;
		private bool m_Disposed;
		/// <summary>
		/// Keyed by frame number. Lookups expect entries at block starts 1, N+1, 2N+1 and so on,
		/// where N is m_FrameBufferSize.
		/// </summary>
		private Dictionary<long, IndexMap> m_IndexMapValues;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="IndexMapper"/> class.
		/// </summary>
		/// <param name="sectionName">Name of the section.</param>
		/// <param name="frameBufferSize">Size of the frame buffer.</param>
		/// <param name="channelCount">The channel count.</param>
		public IndexMapper(string sectionName, int frameBufferSize, int channelCount)
		{
			m_SectionName = sectionName;
			m_IndexMapValues = new Dictionary<long, IndexMap>();
			m_FrameBufferSize = frameBufferSize;
			ChannelCount = channelCount;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>
		/// The index maps count.
		/// </value>
		public int IndexMapsCount
		{
			get
			{
				if (m_IndexMapValues != null)
				{
					return m_IndexMapValues.Count;
				}

				return 0;
			}
		}

		/// <summary>
		/// Gets the name of the section.
		/// </summary>
		/// <value>
		/// The name of the section.
		/// </value>
		public string SectionName
		{
			get
			{
				return m_SectionName;
			}
		}

		/// <summary>
		/// Gets or sets the total frame count.
		/// </summary>
		/// <value>
		/// The total frame count.
		/// </value>
		public long TotalFrameCount { get; set; }

		/// <summary>
		/// Gets or sets the channel count.
		/// </summary>
		/// <value>
		/// The channel count.
		/// </value>
		public int ChannelCount { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [load completed].
		/// </summary>
		/// <value>
		///   <c>true</c> if [load completed]; otherwise, <c>false</c>.
		/// </value>
		public bool LoadCompleted { get; set; }

		/// <summary>
		/// Gets or sets the start index value.
		/// </summary>
		/// <value>
		/// The start index value.
		/// </value>
		public string StartIndexValue { get; set; }

		/// <summary>
		/// Gets or sets the end index value.
		/// </summary>
		/// <value>
		/// The end index value.
		/// </value>
		public string EndIndexValue { get; set; }

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Disposes the resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Adds the index map value.
		/// </summary>
		/// <param name="framePosition">The frame position.</param>
		/// <param name="frameNumber">The frame number.</param>
		/// <param name="indexValue">The index value.</param>
		public void AddIndexMapValue(long framePosition, long frameNumber, object indexValue)
		{
			// A repeated frame number is ignored and the first map is kept.
			if (!m_IndexMapValues.ContainsKey(frameNumber))
			{
				var indexMap = new IndexMap(framePosition, frameNumber, indexValue);
				m_IndexMapValues.Add(frameNumber, indexMap);
			}
		}

		/// <summary>
		/// Gets the index map.
		/// </summary>
		/// <param name="framePosition">The frame position.</param>
		/// <returns>
		/// Nearest Index Map.
		/// </returns>
		public IndexMap GetNearestIndexMap(long framePosition)
		{
			// Maps a position to the start of its block of m_FrameBufferSize frames, counting from
			// 1. A size of zero makes the integer division below throw DivideByZeroException.
			var position = Convert.ToDouble(framePosition);
			var value = Convert.ToDouble(m_FrameBufferSize);
			var division = position / value;

			long divisionValueLong = (long)(framePosition / m_FrameBufferSize);

			long index;

			// An exact multiple belongs to the block it closes. With size 100, position 250 gives
			// 201, position 200 gives 101, positions 1 to 100 give 1, and 0 gives -99.
			if (division - divisionValueLong == 0)
			{
				index = (((framePosition / m_FrameBufferSize) - 1) * m_FrameBufferSize) + 1;
			}
			else
			{
				index = ((framePosition / m_FrameBufferSize) * m_FrameBufferSize) + 1;
			}

			if (m_IndexMapValues.ContainsKey(index))
			{
				return m_IndexMapValues[index];
			}
			else if (LoadCompleted)
			{
				return GetLastIndexMap();
			}

			// Null while loading means the block is not stored yet.
			return null;
		}

		/// <summary>
		/// Gets the nearest index map value.
		/// </summary>
		/// <param name="indexValue">The index value.</param>
		/// <returns>
		/// Nearest Index Map.
		/// </returns>
		public IndexMap GetNearestIndexMap(object indexValue)
		{
			// Blocks are scanned in order. A block matches when the value equals its start value
			// or lies strictly between its start and the next block's start, for rising or falling
			// index values. With no next block, the last block accepts any numeric value.
			for (long i = 0; i < m_IndexMapValues.Count; i++)
			{
				// Each block start up to the map count must be present, because the comparisons
				// read startIndexMap.IndexValue.
				IndexMap startIndexMap = m_IndexMapValues.ContainsKey(i * m_FrameBufferSize + 1) ? m_IndexMapValues[i * m_FrameBufferSize + 1] : null;
				IndexMap endIndexMap = m_IndexMapValues.ContainsKey((i + 1) * m_FrameBufferSize + 1) ? m_IndexMapValues[(i + 1) * m_FrameBufferSize + 1] : null;

				// Before loading finishes, a missing next block gives null so the caller can ask
				// again later.
				if ((endIndexMap == null) && (LoadCompleted == false))
				{
					return null;
				}

				if (IsEqualTo(indexValue, startIndexMap) || IsGreaterThanFirstAndLessThanSecond(indexValue, startIndexMap, endIndexMap) || IsLessThanFirstAndGreaterThanSecond(indexValue, startIndexMap, endIndexMap))
				{
					return startIndexMap;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the last index map.
		/// </summary>
		/// <returns>The Index Map.</returns>
		public IndexMap GetLastIndexMap()
		{
			if (m_IndexMapValues != null && m_IndexMapValues.Count > 0)
			{
				// Assumes the maps are contiguous block starts. With 3 maps and size 100, the last
				// key is 201.
				long index = (m_IndexMapValues.Count - 1) * m_FrameBufferSize + 1;
				if (m_IndexMapValues.ContainsKey(index))
				{
					return m_IndexMapValues[index];
				}
			}

			return null;
		}

		#endregion Public Methods

		#region Non-Public Methods

		/// <summary>
		/// Evaluates the values.
		/// </summary>
		/// <param name="x">The x value.</param>
		/// <param name="y">The y value.</param>
		/// <param name="symbol">The symbol.</param>
		/// <returns>The evaluated value.</returns>
		private static bool Evaluate(object x, object y, string symbol)
		{
			// Both sides are compared as doubles parsed from their text with the invariant
			// culture, so a non-numeric value throws FormatException. A null on either side gives
			// false.
			if (x == null || y == null)
			{
				return false;
			}

			x = GetData(TypeCode.Double, x.ToString());
			y = GetData(TypeCode.Double, y.ToString());
			bool result = false;

			switch (symbol)
			{
				case "==":
					if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
					{
						result = true;
					}

					if (ReferenceEquals(x, null) && !ReferenceEquals(y, null))
					{
						result = y.Equals(x);
					}

					// Exact equality of the parsed doubles, with no tolerance.
					result = x.Equals(y);

					break;

				case ">":
					if (ReferenceEquals(x, null) && !ReferenceEquals(y, null))
					{
						result = false;
					}

					var conx = (IComparable)x;

					result = conx.CompareTo(y) > 0 ? true : false;
					break;

				case "<":
					if (ReferenceEquals(x, null) && !ReferenceEquals(y, null))
					{
						result = false;
					}

					var cony = (IComparable)x;

					result = cony.CompareTo(y) < 0 ? true : false;
					break;

				default:
					result = false;
					break;
			}

			return result;
		}

		/// <summary>
		/// Determines whether [is greater than first and less than second] [the specified index value].
		/// </summary>
		/// <param name="indexValue">The index value.</param>
		/// <param name="startIndexMap">The start index map.</param>
		/// <param name="endIndexMap">The end index map.</param>
		/// <returns>
		/// <c>true</c> if [is greater than first and less than second] [the specified index value]; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsGreaterThanFirstAndLessThanSecond(object indexValue, IndexMap startIndexMap, IndexMap endIndexMap)
		{
			if (endIndexMap != null)
			{
				return Evaluate(indexValue, startIndexMap.IndexValue, ">") && Evaluate(indexValue, endIndexMap.IndexValue, "<");
			}
			else
			{
				return Evaluate(indexValue, startIndexMap.IndexValue, ">");
			}
		}

		/// <summary>
		/// Determines whether [is less than first and greater than second] [the specified index value].
		/// </summary>
		/// <param name="indexValue">The index value.</param>
		/// <param name="startIndexMap">The start index map.</param>
		/// <param name="endIndexMap">The end index map.</param>
		/// <returns>
		/// <c>true</c> if [is less than first and greater than second] [the specified index value]; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsLessThanFirstAndGreaterThanSecond(object indexValue, IndexMap startIndexMap, IndexMap endIndexMap)
		{
			if (endIndexMap != null)
			{
				return Evaluate(indexValue, startIndexMap.IndexValue, "<") && Evaluate(indexValue, endIndexMap.IndexValue, ">");
			}
			else
			{
				return Evaluate(indexValue, startIndexMap.IndexValue, "<");
			}
		}

		/// <summary>
		/// Determines whether [is equal to] [the specified index value].
		/// </summary>
		/// <param name="indexValue">The index value.</param>
		/// <param name="startIndexMap">The start index map.</param>
		/// <returns>
		/// <c>true</c> if [is equal to] [the specified index value]; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsEqualTo(object indexValue, IndexMap startIndexMap)
		{
			return Evaluate(indexValue, startIndexMap.IndexValue, "==");
		}

		/// <summary>
		/// Converts the values based on TypeCode.
		/// </summary>
		/// <param name="typeCode">The type code.</param>
		/// <param name="value">The Values.</param>
		/// <returns>
		/// Values converted to TypeCode.
		/// </returns>
		private static object GetData(System.TypeCode typeCode, string value)
		{
			object returnValue;
			try
			{
				switch (typeCode)
				{
					case System.TypeCode.Int16:
						{
							returnValue = System.Convert.ToInt16(value, CultureInfo.InvariantCulture);
						}

						break;
					case System.TypeCode.Int32:
						{
							returnValue = System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
						}

						break;
					case System.TypeCode.String:
						{
							returnValue = value;
						}

						break;
					case System.TypeCode.Single:
						{
							returnValue = System.Single.Parse(value, CultureInfo.InvariantCulture);
						}

						break;
					case System.TypeCode.DateTime:
						{
							returnValue = System.DateTime.Parse(value, CultureInfo.InvariantCulture);
						}

						break;
					case System.TypeCode.Double:
						{
							returnValue = System.Double.Parse(value, CultureInfo.InvariantCulture);
						}

						break;
					case System.TypeCode.Decimal:
						{
							returnValue = System.Decimal.Parse(value, CultureInfo.InvariantCulture);
						}

						break;
					case System.TypeCode.Char:
						{
							returnValue = System.Char.Parse(value);
						}

						break;
					case System.TypeCode.Object:
						{
							returnValue = value;
						}

						break;
					default:
						return null;
				}
			}
			catch (FormatException)
			{
				throw;
			}

			return returnValue;
		}

		/// <summary>
		/// Cleanup all local and managed resources.
		/// </summary>
		private void CleanUp()
		{
			if (m_IndexMapValues != null)
			{
				m_IndexMapValues.Clear();
				m_IndexMapValues = null;
			}
		}

		/// <summary>
		/// Disposes the resources.
		/// </summary>
		/// <param name="disposing">
		/// if set to <c>true</c> [disposing].
		/// </param>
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
				}

				// Marked disposed on the finalizer path too, so the map is released at most once.
				m_Disposed = true;
			}
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="IndexMapper" /> class.
		/// </summary>
		~IndexMapper()
		{
			Dispose(false);
		}

		#endregion Non-Public Methods
	}
}

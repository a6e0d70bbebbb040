using System;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// To support Secondary Index logic.
	/// </summary>
	internal class SecondaryIndexChannelInfo : ChannelInfo, IIndexChannel
	{
		/// <summary>
		/// This is the same array instance passed to Append. The index members below read it
		/// directly, so it needs at least two entries for IsIncreasingIndex and Spacing, and at
		/// least one for StartIndex.
		/// </summary>
		private readonly double[] m_SecondaryIndexValues;
	
		/// <summary>
		/// Standard Constructor Method
		/// </summary>
		/// <param name="code">Unique code.</param>
		/// <param name="displayCode">Display code for unique code.</param>
		/// <param name="unit">Unit for the index values.</param>
		/// <param name="value">Main value.</param>
		/// <param name="format">Depth format.</param>
		/// <param name="type">Value type.</param>
		/// <param name="description">Description.</param>
		/// <param name="secondaryIndexValues">Secondary Index Values</param>
		internal SecondaryIndexChannelInfo(string code, string displayCode, string unit, string value, string format, Type type, string description, double[] secondaryIndexValues)
			: base(code, displayCode, unit, value, 0, format, type, description)
		{
			// The values go to the base channel first. The field then keeps the same array, not a
			// copy, so both see any later change to it.
			Append(secondaryIndexValues);
			m_SecondaryIndexValues = secondaryIndexValues;
		}

		#region IIndexChannel Implementation

		/// <summary>
		/// For the given depth values it returns the frame numbers where they fall into. 
		/// </summary>
		/// <param name="topIndexValue">Top index value.</param>
		/// <param name="bottomIndexValue">Bottom index value.</param>
		/// <param name="frameStartPosition">Start Frame number.</param>
		/// <param name="frameEndPosition">End frame number.</param>
		/// <returns></returns>
		public bool GetFramePositionByIndexValues(double topIndexValue, double bottomIndexValue, out long frameStartPosition, out long frameEndPosition)
		{
			frameStartPosition = -1;
			frameEndPosition = -1;

			// Matching uses exact double equality, so a value that differs only by rounding is not
			// found. When a value appears more than once, the last matching frame is kept.
			for (int i = 0; i < m_SecondaryIndexValues.Length; i++)
			{
				if (topIndexValue.Equals(m_SecondaryIndexValues[i]))
				{
					frameStartPosition = i;
				}
				if (bottomIndexValue.Equals(m_SecondaryIndexValues[i]))
				{
					frameEndPosition = i;
				}
			}

			if (frameStartPosition >= 0 && frameEndPosition >= 0)
				return true;
			return false;
		}

		/// <summary>
		/// Returns if the Secondary index is increasing or decreasing.
		/// </summary>
		public bool? IsIncreasingIndex
		{
			get
			{
				// Only the first two values decide the direction. Equal values give false; for
				// example, 100.0 then 100.5 gives true.
				if ((m_SecondaryIndexValues[1] - m_SecondaryIndexValues[0]) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Returns if the Secondary index is regular or not. Always return true for Las file reader.
		/// </summary>
		public bool IsRegular
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the spacing between two indexes.
		/// </summary>
		public double? Spacing
		{
			// The spacing comes from the first step alone. For example, 100.0 and 100.5 give 0.5,
			// and later steps are not checked.
			get { return m_SecondaryIndexValues[1] - m_SecondaryIndexValues[0]; }
		}

		/// <summary>
		/// The Start Index value.
		/// </summary>
		public double? StartIndex
		{
			get { return m_SecondaryIndexValues[0]; }
		}
		#endregion IIndexChannel Implementation
	}
}

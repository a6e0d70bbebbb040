/*
 * Holds a top and a bottom value as a mutable value type. The attached converter lets it be read
 * from text and written back to text.
 */
using System.Windows;
using System.Windows.Markup;
using System.ComponentModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	[TypeConverterAttribute( typeof( ThreadSizeConverter ) )]
	public struct ThreadSize
	{
		public ThreadSize( double size )
		{
			// A single size sets both ends equal, and the converter writes such a value back as
			// one number.
			m_top = m_bottom = size;
		}
		public ThreadSize( double top, double bottom )
		{
			m_top = top;
			m_bottom = bottom;
		}
		public double Bottom
		{
			get
			{
				return m_bottom;
			}
			set
			{
				m_bottom = value;
			}
		}
		public double Top
		{
			get
			{
				return m_top;
			}
			set
			{
				m_top = value;
			}
		}

		double m_top, m_bottom;
	}
}

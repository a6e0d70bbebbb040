/*
 * Converts ThreadSize to and from text of the form "top" or "top<sep>bottom". Both directions get
 * the separator from GetNumericListSeparator for the same culture, so text written under a culture
 * parses back under that culture. Source and destination types other than string go to the base
 * TypeConverter.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.ComponentModel;
using System.Globalization;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	public class ThreadSizeConverter : TypeConverter
	{
		#region TypeConverter Members

		public override bool CanConvertFrom( ITypeDescriptorContext typeDescriptorContext, Type sourceType )
		{
			return ( sourceType == typeof( string ) );
		}
		public override bool CanConvertTo( ITypeDescriptorContext typeDescriptorContext, Type destinationType )
		{
			return ( destinationType == typeof( string ) );
		}
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			if( !( value is string ) )
			{
				return base.ConvertFrom( context, culture, value );
			}
			char numericListSeparator = GetNumericListSeparator( culture );
			string[] pair = ( (string)value ).Split( new Char[] { numericListSeparator } );
			ThreadSize result = new ThreadSize();
			if( pair.Length >= 1 )
			{
				result.Top = result.Bottom = Convert.ToDouble( pair[ 0 ], culture );
			}
			if( pair.Length >= 2 )
			{
				result.Bottom = Convert.ToDouble( pair[ 1 ], culture );
			}
			return result;
		}
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value,
											Type destinationType )
		{
			if( destinationType != typeof( string ) )
			{
				return base.ConvertTo( context, culture, value, destinationType );
			}
			char numericListSeparator = GetNumericListSeparator( culture );
			ThreadSize ts = (ThreadSize)value;
			// Ends that are nearly equal collapse to a single number, the form the single-value
			// parse above reads back.
			if( DoubleUtil.AreClose( ts.Top, ts.Bottom ) )
			{
				return ts.Top.ToString( culture );
			}
			return ts.Top.ToString( culture ) + numericListSeparator + ts.Bottom.ToString( culture );
		}

		#endregion

		private static char GetNumericListSeparator( IFormatProvider provider )
		{
			char numericSeparator = ',';
			NumberFormatInfo formatInfo = NumberFormatInfo.GetInstance( provider );
			// If the culture's decimal separator starts with a comma, e.g. "," in many European
			// cultures, the list separator becomes ";" so that "1,5;2,5" splits into two numbers
			// instead of four fragments.
			if( ( formatInfo.NumberDecimalSeparator.Length > 0 ) && ( numericSeparator == formatInfo.NumberDecimalSeparator[ 0 ] ) )
			{
				numericSeparator = ';';
			}
			return numericSeparator;
		}
	}
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Key equality comparer
	/// </summary>
	internal class KeyEqualityComparer :
		IEqualityComparer< string >
	{
		/// <summary>
		/// Determines whether the specified objects are equal.
		/// </summary>
		/// <param name="x">The first object of type <see cref="System.String"/> to compare.</param>
		/// <param name="y">The second object of type <see cref="System.String"/> to compare.</param>
		/// <returns>
		/// true if the specified objects are equal; otherwise, false.
		/// </returns>
		public bool Equals(string x, string y)
		{
			// Keys match case-sensitively, so "DEPT" and "dept" are two different keys. A null x
			// throws.
			return x.Equals( y, System.StringComparison.Ordinal );
		}

		/// <summary>
		/// Returns a hash code for the specified object.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> for which a hash code is to be returned.</param>
		/// <returns>A hash code for the specified object.</returns>
		public int GetHashCode(string obj)
		{
			// Hashing the upper-cased key still agrees with the ordinal Equals: equal strings
			// always hash alike. Keys that differ only by case share a bucket but stay distinct.
			return ( obj.ToUpper( CultureInfo.InvariantCulture ).GetHashCode() );
		}
	}

	/// <summary>
	/// Represents a collection of key and value pair
	/// </summary>
	public class NamedIndexCollection< TItem > :
		KeyedCollection< string, TItem >
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NamedIndexCollection&lt;Item&gt;"/> class.
		/// </summary>
		public NamedIndexCollection()
			: base( new KeyEqualityComparer() )
		{

		}

		/// <summary>
		/// When implemented in a derived class, extracts the key from the specified element.
		/// </summary>
		/// <param name="item">The element from which to extract the key.</param>
		/// <returns>The key for the specified element.</returns>
		protected override string GetKeyForItem(TItem item)
		{
			// The first matching type decides the key: ParameterInfo, Parameter, SectionInfo,
			// Section, then a channel's Code. A null item falls through to ToString and throws.
			var parameterInfoItem = item as ParameterInfo;
			if(parameterInfoItem != null)
			{
				return parameterInfoItem.Name;
			}
			var parameterItem = item as Parameter;
			if(parameterItem != null)
			{
				return parameterItem.Name;
			}
			var sectionInfoItem = item as SectionInfo;
			if (sectionInfoItem != null)
			{
				return sectionInfoItem.Name;
			}
			var sectionItem = item as Section;
			if (sectionItem != null)
			{
				return sectionItem.Name;
			}
			var channelItem = item as IChannel;
			if (channelItem != null)
			{
				return channelItem.Code;
			}
			// Any other item is keyed by its ToString text, so two items with the same text clash
			// as duplicate keys.
			return item.ToString();
		}
	}
}

using System.Collections.Generic;

namespace Velroren.Petrel.Log.IO.Las
{
	/// <summary>
	/// Collection of Las file comments 
	/// </summary>
	public class Comments : ICollection<string>
	{
		private readonly List<string> m_Comments;

		/// <summary>
		/// Initializes a new instance of the <see cref="Comments"/> class.
		/// </summary>
		public Comments()
		{
			// Comments keep insertion order, and duplicates are kept.
			m_Comments = new List<string>();
		}

		/// <summary>
		/// Gets the <see cref="System.String"/> at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		public string this[int index]
		{
			get { return m_Comments[index]; }
		}

		/// <summary>
		/// Adds the specified item.
		/// </summary>
		/// <param name="item">The comment.</param>
		public void Add(string item)
		{
			// Null comments are dropped without error, so Count counts only the non-null strings
			// that were added.
			if (item != null)
			{
				m_Comments.Add( item );
			}
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public void Clear()
		{
			m_Comments.Clear();
		}

		/// <summary>
		/// Determines whether the specified item is in the list.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>
		/// 	<c>true</c> if the specified item is in the list; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(string item)
		{
			// A null item is reported as absent without searching the list.
			return ( item != null && m_Comments.Contains( item ) );
		}

		/// <summary>
		/// Copies the specified comments to the specified index.
		/// </summary>
		/// <param name="array">The array.</param>
		/// <param name="arrayIndex">Index of the array.</param>
		public void CopyTo(string[] array, int arrayIndex)
		{
			m_Comments.CopyTo( array, arrayIndex );
		}
		
		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>The count.</value>
		public int Count
		{
			get { return m_Comments.Count; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is read only.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is read only; otherwise, <c>false</c>.
		/// </value>
		public bool IsReadOnly
		{
			get { return false; }
		}
		
		/// <summary>
		/// Removes the specified item.
		/// </summary>
		/// <param name="item">The comment.</param>
		/// <returns>
		/// 	<c>true</c> if the specified item is successfully removed 
		/// 	<c>false</c> otherwise. 
		/// </returns>
		public bool Remove(string item)
		{
			// Returns true only when a matching comment was found and
			// removed.
			if(item != null)
			{
				return m_Comments.Remove( item );
			}
			return false;
		}

		#region IEnumerable<string> Members
		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		/// <returns></returns>
		public IEnumerator<string> GetEnumerator()
		{
			// The enumerator belongs to the inner list, so adding or removing comments during
			// enumeration makes it throw.
			return m_Comments.GetEnumerator();
		}
		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		/// <returns></returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return m_Comments.GetEnumerator();
		}
		#endregion
	}
}

using System;
using System.Windows;
using System.Windows.Controls;
namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Class to represent a threeway cross over.
	/// </summary>
	public class ThreewayCrossOver : GenericTubularItem, IInnerStringItem
	{
		/// <summary>
		/// Constructor of the three way cross over class.
		/// </summary>
		public ThreewayCrossOver()
		{
			// The three way cross over should never be movable.
			IsDraggable = false;
		}

		/// <summary>
		/// Method to check whether the top hot spot of the three way cross over can be shown.
		/// </summary>
		/// <returns>true if the hot spot can be shown. false otherwise.</returns>
		protected override bool CanShowTopHotSpot()
		{
			// get the hot spot visibility information from the base class, then
			// check whether the item is an inner string copy and hide the hot
			// spot if needed:
			bool bResult = base.CanShowTopHotSpot();
			// An inner string copy never shows its top hot spot, whatever the base class allows.
			if( bResult && IsInnerStringCopy )
			{
				bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// Gets or sets whether the item is part of an inner string. Set this to true only if the item is in an 
		/// inner tubing.
		/// </summary>
		public bool IsInnerStringCopy
		{
			get;
			set;
		}
		/// <summary>
		/// Get the inner string copy of the threeway cross over.
		/// </summary>
		public IInnerStringItem InnerStringCopy
		{
			get
			{
				// Only the original item holds the link to its copy. A copy always reports null
				// here.
				if( !IsInnerStringCopy )
					return innerStringCopy;
				else
					return null;
			}
			set
			{
				// On a copy the assignment is ignored without error, so a copy never links to
				// another copy.
				if( IsInnerStringCopy )
					return;
				// Null also fails this check and throws, so the link cannot be cleared through
				// this setter.
				if( !( value is ThreewayCrossOver ) )
					throw new System.ArgumentException( "The specified item is not a ThreewayCrossOver" );
				innerStringCopy = value;
			}
		}
		#region IInnerStringItem Members
		/// <summary>
		/// Method to copy the properties from the original item.
		/// </summary>
		/// <param name="originalItem"></param>
		public void CopyInnerStringItemProperties( IInnerStringItem originalItem )
		{
			// A null original leaves this item unchanged.
			if( originalItem == null )
				return;
			// OD, ID and width are scaled to 60 percent of the original, so an OD of 10 becomes 6.
			// Length, aspect ratio and radial offset are kept unchanged.
			this.OD = originalItem.OD * 0.6;
			this.ID = originalItem.ID * 0.6;
			this.AspectRatio = originalItem.AspectRatio;
			this.RadialOffset = originalItem.RadialOffset;
			this.Width = originalItem.Width * 0.6;
			this.Length = originalItem.Length;
		}
		Visibility IInnerStringItem.Visibility
		{
			get
			{
				return this.Visibility;
			}
			set
			{
				this.Visibility = value;
			}
		}
		bool IInnerStringItem.IsEnabled
		{
			get
			{
				return this.IsEnabled;
			}
			set
			{
				this.IsEnabled = value;
			}
		}
		object IInnerStringItem.Tag
		{
			get
			{
				return this.Tag;
			}
			set
			{
				this.Tag = value;
			}
		}
		#endregion

		#region Private fields
		private IInnerStringItem innerStringCopy;
		#endregion
	}
}

/*
 * Describes one volume between an outer tubular item and an optional inner one over a depth
 * interval, split into sub-volumes kept in depth order. Reading SubVolumesCount creates a single
 * sub-volume over the whole interval when the list is empty. Every loop here is bounded by
 * SubVolumesCount, so each of them sees at least one sub-volume. PartitionSubVolumeAtDepth splits
 * the sub-volume holding a depth in two, and CalcVolumeInfo passes the transform to each
 * sub-volume in turn.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	public class VolumeInfo
	{
		private Double topDepth;
		public Double TopDepth { 
			get{ return topDepth;}
			internal set{topDepth = value;}
		}

		private Double bottomDepth;
		public Double BottomDepth { 
			get{return bottomDepth;} 
			internal set{bottomDepth = value;}
		}

		public Double InnerRadius { 
			get {
				// With no inner item the volume reaches the centre, so the inner radius is 0.
				if (innerItem == null)
					return 0;
				return innerItem.OuterRadius;
			}
		}

		public Double OuterRadius { 
			get{ return outerItem.InnerRadius; }
		}

		private BaseTubularItem outerItem;
		public BaseTubularItem OuterItem { 
			get{return outerItem;} 
		}

		private BaseTubularItem innerItem;
		public BaseTubularItem InnerItem { 
			get{return innerItem;} 
		}

		private Boolean isAnnular;
		public Boolean IsAnnular { 
			get{return isAnnular;}
		}

		List<SubVolume> subVolumes = new List<SubVolume>();

		private Double percentExcess;
		internal Double PercentExcess { 
			get{return percentExcess;}
			set{percentExcess = value;}
		}

		public int SubVolumesCount { 
			get{
				// add a new subvolume if it does not find any.
				if( subVolumes.Count == 0 )
				{
					// The excess is copied when this default sub-volume is created; setting
					// PercentExcess later does not reach existing sub-volumes.
					subVolumes.Add(new SubVolume(topDepth, bottomDepth, OuterRadius, InnerRadius) { PercentExcess = this.PercentExcess });
					
				}

				return subVolumes.Count;
			} 
		}

		public VolumeInfo()
		{
		}

		/// <summary>
		/// An inverted interval collapses to zero length at the top: a top of 1200 and a bottom of
		/// 1100 both become 1200.
		/// </summary>
		public VolumeInfo(Double top, Double bottom, BaseTubularItem outerItem, BaseTubularItem innerItem, Boolean isAnnularVol)
		{
			//because the depth may come in as MD
			if(top > bottom)
				bottom = top;

			topDepth = top;
			bottomDepth = bottom;
			this.innerItem = innerItem;
			this.outerItem = outerItem;

			isAnnular = isAnnularVol;

			// An inner item wider than the outer item's bore is dropped, so InnerRadius falls back
			// to 0.
			if( InnerRadius > OuterRadius )
			{
				this.innerItem = null;
			}
			
			PercentExcess = 0;
		}

		public Boolean ContainsDepth(Double depth)
		{
			// Both ends are inclusive, so a depth on a shared boundary matches two adjacent
			// sub-volumes.
			return ( depth >= topDepth && depth <= bottomDepth);
		}

		internal void CalcVolumeInfo(WellboreTransform xform)
		{
			for( int i = 0; i < this.SubVolumesCount; i++ )
            {
				this.GetSubVolumeAt(i).CalcVolumeInfo(xform);
            }
		}

		public void ClearSubVolumes()
		{
			subVolumes.Clear();
		}

		public SubVolume GetSubVolumeAt(int index)
		{
			return subVolumes[index];
		}

		public int GetSubVolIndex(SubVolume subVol)
		{
			int index = -1;

			for (int i = 0; index == -1 && i < SubVolumesCount; i++)
			{
				if (subVol == GetSubVolumeAt(i))
					index = i;
			}

			return index;
		}

		public bool GetSubVolumeAtDepth(Double depth, out SubVolume upper, out SubVolume lower)
		{
			bool found = false;

			upper = lower = null;

			// Takes the first sub-volume holding the depth as upper, and the next one as lower
			// only when it shares that boundary depth; otherwise lower stays null.
			for (int i = 0; found == false && i < SubVolumesCount; i++)
			{
				if (GetSubVolumeAt(i).ContainsDepth(depth))
				{
					upper = GetSubVolumeAt(i);
					
					// make sure the bottomDepth of upper isn't equal to the toDepth.
					// From the way depth is compared in ContainsDepth, it will catch both as belonging to the new one.
					// which will cause some erroneous behavioir.
					if (++i < SubVolumesCount)
					{
						if (GetSubVolumeAt(i).ContainsDepth(depth))
						{
							lower = GetSubVolumeAt(i);
						}
					}
					found = true;
				}
			}

			return found;
		}

		internal void PartitionSubVolumeAtDepth(Double depth)
		{
			SubVolume subVol1 = null, subVol2 = null;

			if (!GetSubVolumeAtDepth(depth, out subVol1, out subVol2))
				return;

			// new sub volume that needs to get inserted
			SubVolume newSub = new SubVolume(depth, subVol1.BottomDepth, OuterRadius, InnerRadius);

			int index = GetSubVolIndex(subVol1);
			// Inserting right after the split sub-volume keeps the list in depth order.
			if( index + 1 < SubVolumesCount )
				subVolumes.Insert(index + 1, newSub);
			else
				subVolumes.Add(newSub);

			newSub.PercentExcess = PercentExcess;

			subVol1.BottomDepth = depth;
		}

		public SubVolume HitTest(Point point, double centerOffset)
		{
			SubVolume volume = null;

			for (int i = 0; volume == null && i < SubVolumesCount; i++)
			{
				if (GetSubVolumeAt(i).HitTest(point, centerOffset))
				{
					volume = GetSubVolumeAt(i);
				}
			}
	
			return volume;
		}

		internal VolumeInfo ShallowCopy()
		{
			// Sub-volumes are not copied: the copy starts with an empty list and gets one default
			// sub-volume the first time it is counted.
			return new VolumeInfo()
			{
				  topDepth = this.topDepth,
				  bottomDepth = this.bottomDepth,
				  innerItem = this.innerItem,
				  outerItem = this.outerItem,
				  isAnnular = this.isAnnular,
				  percentExcess = this.percentExcess
			};
		}
	}
}

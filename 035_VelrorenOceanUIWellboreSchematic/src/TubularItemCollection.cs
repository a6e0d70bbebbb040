/*
 * Keeps a string's tubular items in order and recomputes their depths by walking the list from one
 * end. Inserting at the front (unless the item is a hanger) switches to a bottom-up walk, and
 * appending switches back to top-down. UpdateDepths asks the wellbore whether to proceed, walks
 * from the first or last item, then notifies the wellbore.
 */
using System;
using System.ComponentModel;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	public class TubularItemCollection : WellboreItemCollection<BaseTubularItem>
	{
		private bool isTopDownLayout = true;

		internal TubularItemCollection(TubularString str) : base(str) { }

		public bool IsTopDownLayout
		{
			get { return isTopDownLayout; }
			set { isTopDownLayout = value; }
		}

		protected override void InsertItem(int index, BaseTubularItem item)
		{
			if (Count > 0)
			{
				if (index == 0 && !(item is TubingHanger))
					isTopDownLayout = false;

				if (index == Count)
					isTopDownLayout = true;
			}

			base.InsertItem(index, item);
		}

		private CancelEventArgs RaiseWellboreItemsDepthsUpdatingEvent()
		{
			CancelEventArgs e = new CancelEventArgs(false);

			if (TubularString != null && TubularString.Wellbore != null)
				TubularString.Wellbore.OnWellboreItemsDepthsUpdating(e);

			return e;
		}

		private void RaiseWellboreItemsDepthsUpdatedEvent()
		{
			EventArgs e = new EventArgs();

			if (TubularString == null || TubularString.Wellbore == null)
				return;

			TubularString.Wellbore.OnWellboreItemDepthsUpdated(e);
		}

		public void UpdateDepths()
		{
			// If a listener sets Cancel, the walk and the completion notice are both skipped.
			if (Count <= 0 || RaiseWellboreItemsDepthsUpdatingEvent().Cancel)
				return;

			if (isTopDownLayout)
				UpdateDepthsBelow(this[0]);
			else
				UpdateDepthsAbove(this[Count - 1]);

			RaiseWellboreItemsDepthsUpdatedEvent();
		}

		public void UpdateDepthsAbove(BaseTubularItem start)
		{
			BaseTubularItem prev = null;

			// The start item keeps its depth and anchors the walk. With the item below at top
			// 1000, an item of length 30 gets top 970.
			for (int i = IndexOf(start); i >= 0; i--)
			{
				BaseTubularItem item = this[i];

				// Hangers and fixed items keep their depths but still become prev, so the items
				// beyond them anchor to them.
				if (prev != null && !(item is TubingHanger) && !item.IsTopFixed && !item.IsBottomFixed)
					item.TopDepth = prev.TopDepth - item.Length;

				prev = item;
			}
		}

		public void UpdateDepthsBelow(BaseTubularItem start)
		{
			BaseTubularItem prev = null;

			for (int i = IndexOf(start); i < Count; i++)
			{
				BaseTubularItem item = this[i];

				// The check is on item, as in the upward walk, so a hanger keeps its depth and the
				// item directly below it is placed at the hanger's bottom.
				if (prev != null && !(item is TubingHanger) && !item.IsTopFixed && !item.IsBottomFixed)
					item.TopDepth = prev.BottomDepth;

				prev = item;
			}
		}
	}
}

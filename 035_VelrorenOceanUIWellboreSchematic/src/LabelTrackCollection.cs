/*
 * Holds the label tracks of one wellbore and ties each track to it. An insert sets the track's
 * Wellbore, adds it to the wellbore's element tree and invalidates the model; removals and
 * replacements undo this. Clearing goes through RemoveItem one track at a time, so every track is
 * detached and a removal notification is raised for each.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class LabelTrackCollection : ObservableCollection<LabelTrack>
    {
        private Wellbore wellbore;

        public LabelTrackCollection(Wellbore wellbore)
        {
            this.wellbore = wellbore;
        }

        internal void AddLabelTrack(LabelTrackPosition trackPosition)
        {
            LabelTrack newTrack = new LabelTrack();
            newTrack.Position = trackPosition;
            // New tracks start hidden in the 3D trajectory view, where LabelTrack's coercion would
            // reject Visible. Position is set before the track has a wellbore, so its setter does
            // not re-measure one.
            newTrack.Visibility = (wellbore.View != WellboreView.Trajectory3D) ? Visibility.Visible : Visibility.Hidden;
            this.Add(newTrack);
        }

        protected override void InsertItem(int index, LabelTrack item)
        {
            base.InsertItem(index, item);
            // Without a wellbore the track is stored but not attached.
            if (this.wellbore == null)
            {
                return;
            }
            item.Wellbore = this.wellbore;
            this.wellbore.AddToElementTree(item);
            this.wellbore.InvalidateModel();
        }

        protected override void RemoveItem(int index)
        {
            // The track's Wellbore link is cleared before it leaves the collection.
            LabelTrack itemToBeRemoved = base[index];
            itemToBeRemoved.Wellbore = null;
            base.RemoveItem(index);
            if (this.wellbore == null)
            {
                return;
            }
            this.wellbore.RemoveFromElementTree(itemToBeRemoved);
            this.wellbore.InvalidateModel();
        }

        protected override void ClearItems()
        {
            while (this.Count > 0)
            {
                RemoveItem(0);
            }
        }

        protected override void SetItem(int index, LabelTrack item)
        {
            LabelTrack track = base[index];
            track.Wellbore = null;
            if (this.wellbore != null)
            {
                this.wellbore.RemoveFromElementTree(track);
                item.Wellbore = this.wellbore;
                this.wellbore.AddToElementTree((FrameworkElement)item);
                this.wellbore.InvalidateModel();
            }
            // The old track is detached and the new one attached before the slot is replaced; with
            // no wellbore, only the old track's link is cleared.
            base.SetItem(index, item);
        }
    }
}

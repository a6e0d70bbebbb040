// Written for this build: the first commit uses this class of the Ofm common legend but no part
// holds it. Only the members that its callers use.
using System.Collections.ObjectModel;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Common.Legend
{
    /// <summary>
    /// A titled group of a chart legend; it holds legend items and further groups.
    /// </summary>
    public class LegendSubTitle
    {
        public LegendSubTitle(string title, string uniqueName)
        {
            Title = title;
            UniqueName = uniqueName;
        }

        public string Title { get; }

        /// <summary>
        /// Tells apart groups of the same title (title plus the owner's id).
        /// </summary>
        public string UniqueName { get; }

        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();

        public int ItemsCount => Items.Count;

        /// <summary>
        /// Whether the group shows its items expanded in the legend.
        /// </summary>
        public bool AreChildrenVisible { get; set; } = true;

        /// <summary>Whether the group, its subtitle and its items' subtitle headers show.</summary>
        public bool IsVisible { get; set; } = true;

        public bool ShowSubtitle { get; set; } = true;

        public bool UseSubtitleHeaders { get; set; }

        /// <summary>
        /// Adds a legend item or group; a legend item gets this group as its parent.
        /// </summary>
        public void AddItem(object item)
        {
            var legendItem = item as ILegendItem;
            if (legendItem != null)
            {
                legendItem.ParentLegendItem = this;
            }

            Items.Add(item);
        }
    }
}

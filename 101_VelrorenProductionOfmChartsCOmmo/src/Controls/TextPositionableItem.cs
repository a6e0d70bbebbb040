using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    /// <summary>
    /// Class providing implementation for text items. This class adds common properties such as
    /// text content.
    /// </summary>
    public class TextPositionableItem : PositionableItem
    {
        /// <summary>
        /// Stored in the view model value store, with a change notification on every set.
        /// </summary>
        public virtual string Content { get { return GetValue<string>(); } set { SetValue(value); OnPropertyChanged("Content"); } }

    }
}

/*
 * Holds a list of CustomLabelItem entries for a positionable item; reading Content first calls the
 * inherited Update, and assigning it raises a Content change notification, overridable.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    public class TablePositionableItem : PositionableItem
    {
        private OfmList<CustomLabelItem> _content;
        public virtual OfmList<CustomLabelItem> Content
        {
            get
            {
                Update();
                return _content;
            }
            set
            {
                _content = value;
                OnPropertyChanged("Content");
            }
        }
    }
}

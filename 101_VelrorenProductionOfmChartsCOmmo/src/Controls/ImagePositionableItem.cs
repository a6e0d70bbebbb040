/*
 * Holds an image for a positionable item; reading Content first calls the inherited Update, and
 * assigning it raises a Content change notification.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    public class ImagePositionableItem : PositionableItem
    {
        private ImageSource _content;

        public ImageSource Content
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

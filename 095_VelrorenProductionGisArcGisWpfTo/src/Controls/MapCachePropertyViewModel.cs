/*
 * Holds the name, name label and OK/Cancel bar flag that a cache property view binds to, raising
 * PropertyChanged under the matching constant only when a setter receives a different value.
 */
using Velroren.Production.Gis;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    public class MapCachePropertyViewModel : MapViewModel
    {
        /// <summary>
        /// These strings are the names passed to OnPropertyChanged; each equals its property's
        /// name, which is what lets WPF bindings pick up the change.
        /// </summary>
        public static string OKCANCELBUTTONBAR = "OkCancelButtonBar";
        public static string NAME = "Name";
        public static string NAMELABEL = "NameLabel";

        private bool _okCancelButtonBar = false;
        private string _name = "NoName";
        private string _nameLabel = "Name";

        public MapCachePropertyViewModel(Velroren.Production.Gis.IMapControl mapControl, string name, RelatedProperties relatedProperties)
            : base(mapControl, relatedProperties)
        {
            // Goes through the setter, so a name equal to the default "NoName" raises no NAME
            // notification.
            this.Name = name;
        }

        public bool OkCancelButtonBar
        {
            get { return _okCancelButtonBar; }
            set
            {
                if (_okCancelButtonBar != value)
                {
                    _okCancelButtonBar = value;
                    OnPropertyChanged(OKCANCELBUTTONBAR);
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal string comparison; a null value differs from the default, so it is
                // stored and notified.
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged(NAME);
                }
            }
        }

        public string NameLabel
        {
            set
            {
                if (value != _nameLabel)
                {
                    _nameLabel = value;
                    OnPropertyChanged(NAMELABEL);
                }
            }
            get
            {
                return _nameLabel;
            }
        }
    }
}

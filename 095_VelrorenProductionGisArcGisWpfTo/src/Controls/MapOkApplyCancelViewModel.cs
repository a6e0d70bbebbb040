/*
 * Supplies the OK, Apply and Cancel button captions for binding. Each caption defaults to its text
 * from the assembly's Resources until a caller sets another value.
 */
using Velroren.Production.Gis;
using Velroren.Production.Gis.Data ;
using Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    public class MapOkApplyCancelViewModel : MapViewModel
    {
        public static string OKLABEL = "OKLabel";
        public static string APPLYLABEL = "ApplyLabel";
        public static string CANCELLABEL = "CancelLabel";

        private string _okLabel;
        private string _applyLabel;
        private string _cancelLabel;

        public MapOkApplyCancelViewModel(IMapControl mapControl, RelatedProperties relatedProperties)
            : base(mapControl, relatedProperties)
        { 
        }

        public string OKLabel
        {
            get
            {
                // A null backing field means no caption was set, so the resource text is loaded
                // and cached on the first read. Setting null later makes the next read fall back
                // to the resource again.
                if (_okLabel == null)
                {
                    _okLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.OKLabel;
                }

                return _okLabel;
            }
            set
            {
                // Compares with the backing field, not the getter. Before the first read the field
                // is null, so setting the resource text itself still raises OKLABEL, while setting
                // null then raises nothing.
                if (value != _okLabel)
                {
                    _okLabel = value;
                    this.OnPropertyChanged(OKLABEL);
                }
            }
        }

        public string ApplyLabel
        {
            get
            {
                if (_applyLabel == null)
                {
                    _applyLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.ApplyLabel;
                }

                return _applyLabel ;
            }
            set
            {
                // Same rule as OKLabel: a notification is raised only when the stored value
                // actually changes.
                if (value != _applyLabel)
                {
                    _applyLabel = value;
                    OnPropertyChanged(APPLYLABEL);
                }
            }
        }
        public string CancelLabel
        {
            get
            {
                if (_cancelLabel == null)
                {
                    _cancelLabel = Velroren.Production.Gis.ArcGisWpf.Toolkit.Properties.Resources.CancelLabel;
                }

                return _cancelLabel;
            }
            set
            {
                if (value != _cancelLabel)
                {
                    _cancelLabel = value;
                    OnPropertyChanged(CANCELLABEL);
                }
            }
        }
    }
}

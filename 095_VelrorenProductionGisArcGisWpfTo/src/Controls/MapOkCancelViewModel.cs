using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    /// <summary>
    /// View model for an OK/Cancel button bar. Each caption comes from the toolkit resources until
    /// a caller sets its own.
    /// </summary>
    public class MapOkCancelViewModel : MapViewModel
    {
        public static string OKLABEL = "OKLabel";
        public static string CANCELLABEL = "CancelLabel";

        private string _okLabel;
        private string _cancelLabel;

        public MapOkCancelViewModel(IMapControl mapControl, RelatedProperties relatedProperties)
            : base(mapControl, relatedProperties)
        {
        }

        public string OKLabel
        {
            get { return _okLabel ?? (_okLabel = Toolkit.Properties.Resources.OKLabel); }
            set
            {
                if (value != _okLabel)
                {
                    _okLabel = value;
                    OnPropertyChanged(OKLABEL);
                }
            }
        }

        public string CancelLabel
        {
            get { return _cancelLabel ?? (_cancelLabel = Toolkit.Properties.Resources.CancelLabel); }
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

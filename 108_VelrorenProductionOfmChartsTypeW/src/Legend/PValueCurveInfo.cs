/*
 * Legend entry for one P-value that shows that P-value's display name as its title. Setting its
 * visibility stores the flag on the P-value, copies it to the matching type-well, Arps and
 * cumulative curves, then raises a change notification.
 */
using System.Linq;
using Velroren.Production.Ofm.Charts.TypeWell.Model;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;

namespace Velroren.Production.Ofm.Charts.TypeWell.Legend
{
    public class PValueCurveInfo : BaseLegendInfo
    {
        private PValue _pValue;
        
        public PValueCurveInfo(TypePelriTecModel typeWell, PValue pValue, TypeCurveViewModel curveViewModel) : base(typeWell, curveViewModel)
        {
            _pValue = pValue;
        }

        
        public override bool IsSeriesVisible
        {
            get { return _pValue.IsVisible; }
            set
            {
                _pValue.IsVisible = value;
                // Each collection may be null and is then skipped; only the first match in each
                // collection is updated.
                var curve = TypeWell.TypeWellCurves?.FirstOrDefault(x => x.Id == _pValue.Name);
                if (curve != null)
                {
                    curve.IsVisible = value;
                }
                // Arps and cumulative ids match on the text before their first hyphen, so an id
                // starting "P50-" matches a P-value named "P50".
                var arps = TypeWell.ArpsCurves?.FirstOrDefault(x => x.Id.Substring(0, x.Id.IndexOf("-")) == _pValue.Name);
                if (arps != null)
                {
                    arps.IsVisible = value;
                }
                var cumulative = TypeWell.CumulativeCurves?.FirstOrDefault(x =>
                    x.Id.Substring(0, x.Id.IndexOf("-")) == _pValue.Name);
                if (cumulative != null)
                {
                    cumulative.IsVisible = value;
                }
                OnPropertyChanged("IsSeriesVisible");
            }
        }

        public override string Title => _pValue.DisplayName;
    }
}

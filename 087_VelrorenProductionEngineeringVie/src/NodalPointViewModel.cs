/*
 * Presents a nodal measurement point, adding a location child view model for downhole points and a
 * tubing, casing or none label for its well string. It listens to the model's Changed event to
 * refresh that label and detaches in Dispose.
 */
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views
{
    public class NodalPointViewModel : DomainObjectPropertyBagViewModel<NodalMeasurementPoint>
    {
        public NodalPointViewModel(NodalMeasurementPoint model) : base(model)
        {
            var downholeLocation = model.Location as DownholeLocation;
            // Any other location, including a null object, leaves LocationViewModel null, which
            // IsSurface reports as a surface point.
            if (downholeLocation != null && !DataHelper.IsNullObject(downholeLocation))
            {
                LocationViewModel = new DownholeEquipmentLocationViewModel(downholeLocation, model);
            }
            // Removing first keeps this handler registered at most once on the model.
            model.Changed -= MeasurementPoint_Changed;
            model.Changed += MeasurementPoint_Changed;
        }

        public bool IsSurface => LocationViewModel == null;

        public override ImageSource Image
        {
            get { return ImageKey.NodalAnalysisPoint.ToImageSource(); }
        }

        public DownholeEquipmentLocationViewModel LocationViewModel { get; }

        public string WellStringType
        {
            get
            {
                if (DataSource.WellString != null)
                {
                    // A well string that is not valid tubing is reported as casing.
                    if (DataSource.WellString.IsValidTubing)
                    {
                        return CoreStrings.Tubing;
                    }

                    return CoreStrings.Casing;
                }

                return CoreStrings.None;
            }
        }

        private void MeasurementPoint_Changed(object sender, DomainObjectChangeEventArgs e) //NOSONAR
        {
            if (e.PropertyNames.Contains(nameof(MeasurementPoint.WellString)))
            {
                OnPropertyChanged(nameof(WellStringType));
            }
        }

        protected override void Dispose(bool disposing) //NOSONAR
        {
            if (disposing)
            {
                // Detaching here releases the model's reference to this view model, and the child
                // location view model is disposed along with it.
                DataSource.Changed -= MeasurementPoint_Changed;
                LocationViewModel?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

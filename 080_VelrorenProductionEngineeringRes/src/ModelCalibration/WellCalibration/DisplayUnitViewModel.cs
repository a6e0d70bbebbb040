using System.Globalization;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// A view model whose values are shown in the display unit of one measurement: it converts
    /// them for its cells and tells its subclass when the unit settings change.
    /// </summary>
    public abstract class DisplayUnitViewModel : ViewModel, IDisplayValueConverter
    {
        protected DisplayUnitViewModel()
        {
            RegisterSubscription(new UnitSettingsChangedSubscription(ServiceDirectory.GetService<IUnitServiceSettings>(), (s, e) => OnUnitsChanged()));
        }

        public abstract string Measurement { get; }

        protected abstract OceanUnitConverter UnitConverter { get; }

        /// <summary>The symbol of the current display unit.</summary>
        public string Unit => UnitConverter?.DisplaySymbol;

        public object ToDisplay(object value)
        {
            return UnitConverter == null ? value : UnitConverter.Convert(value, typeof(double), null, CultureInfo.CurrentCulture);
        }

        protected virtual void OnUnitsChanged()
        {
            OnPropertyChanged(nameof(Unit));
        }
    }
}

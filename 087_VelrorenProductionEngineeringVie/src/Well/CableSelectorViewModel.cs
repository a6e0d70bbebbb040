using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Picks one cable from the catalogue for an ESP. Cables rated below the motor's nameplate
    /// current are not offered; the dialog commits only once a cable is selected.
    /// </summary>
    public class CableSelectorViewModel : ViewModel
    {
        private Cable _selectedCable;

        public CableSelectorViewModel(ESPMotorCatalogData motor)
            : this(motor, ServiceDirectory.GetService<ICatalogDataService>())
        {
        }

        public CableSelectorViewModel(ESPMotorCatalogData motor, ICatalogDataService catalogDataService)
        {
            // A motor without a nameplate current (NaN) lets every cable through.
            var motorAmperage = motor == null ? double.NaN : motor.NPAmperage;
            Cables = catalogDataService.Get<Cable>()
                .Where(c => !(c.MaxAmp < motorAmperage))
                .OrderBy(c => c.Name)
                .ToList();
            SelectedCable = Cables.FirstOrDefault();
        }

        public override string Title => CoreStrings.CableCatalog;

        public IEnumerable<Cable> Cables { get; }

        public Cable SelectedCable
        {
            get => _selectedCable;
            set
            {
                _selectedCable = value;
                OnPropertyChanged(nameof(SelectedCable));
            }
        }

        protected override bool OnValidate() => SelectedCable != null;
    }
}

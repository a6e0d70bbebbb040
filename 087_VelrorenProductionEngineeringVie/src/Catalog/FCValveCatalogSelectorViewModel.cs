/*
 * Lets the user pick one flow control valve from the catalog. The constructor loads all valves
 * once, ordered by manufacturer, type and model. Selection is bound through SelectedFCValve.
 * Validation, the apply command and commit all depend on that selection being non-null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    public class FCValveCatalogSelectorViewModel : ViewModel
    {
        private readonly ICatalogDataService _catalogDataService;
        private FCValve _selectedFCValve;
        /// <summary>
        /// Holds an ordered LINQ query rather than a list, so the sort runs again each time the
        /// view enumerates it.
        /// </summary>
        private IEnumerable<FCValve> _fcValves;

        public FCValveCatalogSelectorViewModel()
        : this(ServiceDirectory.GetService<ICatalogDataService>())
        {
        }

        public FCValveCatalogSelectorViewModel(ICatalogDataService catalogDataService)
        {
            // The service is not null-checked here; loading at the end of the constructor uses it
            // straight away.
            _catalogDataService = catalogDataService;
            ApplySelectionCommand = new RelayCommand(ApplySelection, CanApplySelection);

            RefreshFcValves();
        }

        public override string Title => CoreStrings.FlowControlValve;

        public IEnumerable<FCValve> FCValves
        {
            get => _fcValves;
            private set
            {
                _fcValves = value;
                // Raised on each assignment so a bound list picks up the reloaded valves.
                OnPropertyChanged(nameof(FCValves));
            }
        }

        public FCValve SelectedFCValve
        {
            get => _selectedFCValve;
            set
            {
                _selectedFCValve = value;
                OnPropertyChanged(nameof(SelectedFCValve));
            }
        }

        public ICommand ApplySelectionCommand { get; }

        protected override bool OnValidate()
        {
            // A dialog can only be accepted once a valve is selected.
            return CanApplySelection(null);
        }

        protected override bool OnCommit()
        {
            // ApplySelection runs before the base commit step.
            ApplySelection(null);
            return base.OnCommit();
        }

        private void RefreshFcValves()
        {
            // The valves are ordered the same way as in the catalog list view, so both screens
            // show entries in the same order.
            FCValves = _catalogDataService.Get<FCValve>(false, true)
                                                  .OrderBy(i => i.Manufacturer)
                                                  .ThenBy(i => i.Type)
                                                  .ThenBy(i => i.Model);
        }

        private bool CanApplySelection(object o)
        {
            return SelectedFCValve != null;
        }

        private void ApplySelection(object o)
        {
            // Selection is reset to null only when CanApplySelection fails, which happens exactly
            // when it is already null.
            if (!CanApplySelection(o))
            {
                SelectedFCValve = null;
            }
        }
    }
}

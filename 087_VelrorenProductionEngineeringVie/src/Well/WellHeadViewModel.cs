using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Ribbon;
using Velroren.Production.Engineering.Views.Well.HeatTransfer;
using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// The well editor (the view registered for a well head): one view model per tab (deviation
    /// survey, heat transfer, tubulars, downhole equipment, artificial lift, completions) over the
    /// well head's default borehole. It tells the tabs which item is active, and hands a
    /// validation issue to the tab view models that registered to show one.
    /// </summary>
    public class WellHeadViewModel : DomainObjectPropertyBagViewModel<WellHead>, ITabbedActiveItemNotifier, IPelriTecNavigationService, IRecalculateLayout
    {
        private readonly List<IPelriTecNavigateFromValidation> _navigators = new List<IPelriTecNavigateFromValidation>();
        private ModelItem _activeItem;

        public WellHeadViewModel(WellHead wellHead)
            : base(wellHead)
        {
            var borehole = wellHead.DefaultBorehole;
            BoreholeDeviationSurveysViewModel = RegisterContent(new BoreholeDeviationSurveysViewModel(borehole));
            BoreholeHeatTransferViewModel = RegisterContent(new BoreholeHeatTransferViewModel(borehole));
            BoreholeTubingViewModel = RegisterContent(new BoreholeTubingViewModel(borehole));
            DownholeEquipmentViewModel = RegisterContent(new BoreholeDownholeEquipmentViewModel(borehole, this));
            BoreholeArtificialLiftViewModel = RegisterContent(new BoreholeArtificialLiftViewModel(borehole, this, this));
            BoreholeCompletionSystemViewModel = RegisterContent(new BoreholeCompletionsViewModel(borehole, this, this));
        }

        public event EventHandler ActiveItemChanged;

        public override string Title => DataSource.Name;

        public BoreholeDeviationSurveysViewModel BoreholeDeviationSurveysViewModel { get; }

        public BoreholeHeatTransferViewModel BoreholeHeatTransferViewModel { get; }

        public BoreholeTubingViewModel BoreholeTubingViewModel { get; }

        public BoreholeDownholeEquipmentViewModel DownholeEquipmentViewModel { get; }

        public BoreholeArtificialLiftViewModel BoreholeArtificialLiftViewModel { get; }

        public BoreholeCompletionsViewModel BoreholeCompletionSystemViewModel { get; }

        /// <summary>The ribbon of the well editor, set by its view.</summary>
        public IRibbonService RibbonService { get; set; }

        /// <summary>The item selected in the editor's current tab.</summary>
        public ModelItem ActiveItem
        {
            get { return _activeItem; }
            set
            {
                if (Equals(_activeItem, value))
                    return;
                _activeItem = value;
                ActiveItemChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged(nameof(ActiveItem));
            }
        }

        /// <summary>Whether the item is on the well head's borehole, where every tab can show it.</summary>
        public bool IsItemInTheCurrentTab(object item)
        {
            return item is ModelItem modelItem && modelItem.Equals(_activeItem);
        }

        /// <summary>Tells the tabs that the active item's data changed.</summary>
        public void Refresh(object sender)
        {
            ActiveItemChanged?.Invoke(sender, EventArgs.Empty);
        }

        public void Register(IPelriTecNavigateFromValidation navigator)
        {
            if (!_navigators.Contains(navigator))
                _navigators.Add(navigator);
        }

        /// <summary>Shows a validation issue in the first tab view model that can show it.</summary>
        public bool NavigateTo(ValidationIssue issue)
        {
            _navigators.RemoveAll(n => n.IsDisposed);
            return _navigators.Any(n => n.NavigateTo(issue));
        }

        /// <summary>Reads the borehole's tubulars again after the schematic's layout changed.</summary>
        public void RecalculateLayout()
        {
            BoreholeTubingViewModel.Refresh();
        }
    }
}

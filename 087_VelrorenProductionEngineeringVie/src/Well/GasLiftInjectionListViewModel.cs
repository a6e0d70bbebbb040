using System;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// The gas lift injection points of a borehole's well head, as the artificial lift editor's
    /// injection grid shows them: one row per injection point, a command that adds one on the
    /// tubing, and the selected row handed to the editor.
    /// </summary>
    public class GasLiftInjectionListViewModel : DomainObjectPropertyBagViewModel<Borehole>
    {
        private readonly ITabbedActiveItemNotifier _activeItemNotifier;
        private readonly Action<ViewModel> _selectedItemChanged;

        public GasLiftInjectionListViewModel(Borehole borehole, ITabbedActiveItemNotifier activeItemNotifier, Action<ViewModel> selectedItemChanged)
            : base(borehole)
        {
            _activeItemNotifier = activeItemNotifier;
            _selectedItemChanged = selectedItemChanged;
            Injections = RegisterContent(new GridItemCollection<ViewModelGridItem<GasLiftInjection>>(CurrentDispatcher));
            Injections.AddRange(borehole.WellHead.GasliftInjections.Select(i => new ViewModelGridItem<GasLiftInjection>(new DomainObjectPropertyBagViewModel<GasLiftInjection>(i))));
            CreateNewItemCommand = new RelayCommand(_ => CreateInjection());
        }

        /// <summary>The rows of the injection grid.</summary>
        public GridItemCollection<ViewModelGridItem<GasLiftInjection>> Injections { get; }

        /// <summary>Adds an injection point at the bottom of the tubing.</summary>
        public ICommand CreateNewItemCommand { get; }

        /// <summary>Run when the grid's validation has to be triggered again (after rows change).</summary>
        public Action ValidationNeedTriggeredAction { get; set; }

        /// <summary>Makes a row the editor's selected item.</summary>
        public void Select(ViewModelGridItem<GasLiftInjection> item)
        {
            if (item == null)
                return;
            _selectedItemChanged?.Invoke(item.ViewModel);
            if (_activeItemNotifier != null)
                _activeItemNotifier.ActiveItem = item.DataSource;
        }

        private void CreateInjection()
        {
            var tubing = DataSource.WellStrings.FirstOrDefault(s => s.IsValidTubing);
            if (tubing == null)
                return;
            GasLiftInjection injection = null;
            DataSource.InsideTransaction(tn => injection = tubing.CreateGasLiftInjection(tubing.CalcTotalLengthTubingOnly()));
            var item = new ViewModelGridItem<GasLiftInjection>(new DomainObjectPropertyBagViewModel<GasLiftInjection>(injection));
            Injections.Add(item);
            Select(item);
            ValidationNeedTriggeredAction?.Invoke();
        }
    }
}

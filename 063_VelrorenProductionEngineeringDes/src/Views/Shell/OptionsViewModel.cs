/*
 * Builds the options page from the option view models that the view service supplies and keeps one
 * of them selected. Load throws away and disposes the current list, asks for a fresh set, moves
 * settings for units to the front and selects the first entry. Each ChangeModule action raised
 * through the state service runs Load again. Unload disposes every option, both on reload and when
 * this view model is disposed.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    class OptionsViewModel : ViewModel
    {
        private readonly IViewService viewService;
        private ViewModel selectedOption;
        private System.Collections.ObjectModel.ObservableCollection<ViewModel> options;
        
        /// <summary>
        /// Looks up both services in the service directory; the other constructor throws if either
        /// lookup returns null.
        /// </summary>
        public OptionsViewModel()
            : this(ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IViewService>())
        { }
        public OptionsViewModel(IStateService stateService, IViewService viewService)
        {
            if (stateService == null)
                throw new ArgumentNullException("stateService");
            if (viewService == null)
                throw new ArgumentNullException("viewService");
            this.viewService = viewService;
            this.Options = new ObservableCollection<ViewModel>();

            // The state service is used only for this subscription, which reloads the options
            // whenever a ChangeModule action is raised.
            RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, g => { if (g.Key == ActionRaiseTypes.ChangeModule) Load(); }));
            Load();
        }

        public override string Title
        {
            get { return CoreStrings.Options; }
        }

        public ObservableCollection<ViewModel> Options
        {
            get { return options; }
            private set { options = value; }
        }

        public ViewModel SelectedOption
        {
            get { return selectedOption; }
            // Raises the change only when a different instance is set.
            set { if (selectedOption != value) { selectedOption = value; OnPropertyChanged("SelectedOption"); } }
        }

        protected override void Dispose(bool disposing)
        {
            // Runs whatever the value of disposing, so the options are disposed and cleared on
            // both paths.
            Unload();
            base.Dispose(disposing);
        }

        private void Load()
        {
            // Clearing first keeps a reload from adding a second copy of each option and disposes
            // the old instances.
            Unload();
            var t = viewService.GetOptionViewModels();

            foreach (var item in t)
            {
                if (item is UnitSettingsViewModel)
                {
                    // Each UnitSettingsViewModel goes to index 0. With items A, U, B the list
                    // becomes U, A, B; with two of them, the later one ends up first.
                    Options.Insert(0, item);
                }
                else
                {
                    Options.Add(item);
                }
            }

            // Selects null when the service returned no options.
            SelectedOption = Options.FirstOrDefault();
        }

        private void Unload()
        {
            // Disposes a snapshot of the list, then clears the live collection.
            var ro = Options.ToArray();
            foreach (var item in ro)
            {
                item.Dispose();
            }
            Options.Clear();
        }
    }
}

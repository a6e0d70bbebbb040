/*
 * Exposes shared add, edit and delete commands for fluid components, each gated by a check on its
 * parameter. Adding needs a Model whose fluid package allows new components and opens the editor
 * on a new component. Editing and deleting take the selected ComponentDataViewModel list and
 * require every entry to be user-defined with a fluid component, editing also requiring exactly
 * one entry; deletion runs in one transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public static class FluidComponentCommands
    {
        public static ICommand NewComponentCommand { get; private set; }

        public static ICommand EditComponentCommand { get; private set; }

        public static ICommand DeleteComponentCommand { get; private set; }

        static FluidComponentCommands()
        {
            NewComponentCommand = new RelayCommand(AddMasterComponent, CanAddEnable);
            EditComponentCommand = new RelayCommand(EditMasterComponent, CanEditEnable);
            DeleteComponentCommand = new RelayCommand(DeleteMasterComponent, CanDeleteEnable);
        }

        private static bool CanAddEnable(object parameter)
        {
            if (parameter is Model.StandardDomain.Model)
            {
                Model.StandardDomain.Model model = (Model.StandardDomain.Model) parameter;
                // A model using the live fluid or black oil package cannot get new components; any
                // parameter that is not a Model disables the command.
                return model.FluidPackage != FluidPackageType.LiveFluid && model.FluidPackage != FluidPackageType.BLACKOIL;
            }
            return false;
        }

        private static bool CanEditEnable(object parameter)
        {
            IList selectedItems = parameter as IList;


            if (selectedItems != null && selectedItems.Count > 0)
            {
                // Cast expects only ComponentDataViewModel items in the list. Exactly one item
                // must be selected, so two selected user-defined components still disable editing,
                // and that item must be user-defined with both component data and a fluid
                // component.
                IEnumerable<ComponentDataViewModel> data = selectedItems.Cast<ComponentDataViewModel>();
                if (data.Count() == 1)
                {
                    return data.All(x => x.ComponentData != null && x.ComponentData.IsUserDefined && x.ComponentData.FluidComponent != null);
                }

                return false;
            }
            return false;
        }

        private static bool CanDeleteEnable(object parameter)
        {
            IList selectedItems = parameter as IList;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                IEnumerable<ComponentDataViewModel> data = selectedItems.Cast<ComponentDataViewModel>();
                // Every selected item must be user-defined and backed by a fluid component; a
                // single built-in component in the selection disables deletion of the whole
                // selection.
                bool allowEdit = data.All(x => x.ComponentData != null && x.ComponentData.IsUserDefined && x.ComponentData.FluidComponent != null);
                return allowEdit;
            }

            return false;
        }

        /// <summary>
        /// The parameter is not used; on OK the new component is marked user-defined and active,
        /// while Cancel leaves it untouched.
        /// </summary>
        private static void AddMasterComponent(object parameter)
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            var component = new ComponentDataViewModel(new ComponentData());
            bool result = viewService.ShowDialog<FluidComponentEditor>(component, DialogMode.OkCancel);
            if (result)
            {
                component.IsUserDefined = true;
                component.IsActive = true;
            }
        }

        private static void EditMasterComponent(object parameter)
        {
            if ((parameter is ComponentDataViewModel) || (parameter is IList))
            {
                IViewService viewService = ServiceDirectory.GetService<IViewService>();
                ComponentData componentDataInput;
                if (parameter is ComponentDataViewModel)
                {
                    componentDataInput = ((ComponentDataViewModel)parameter).ComponentData;
                }
                else
                {
                    // With a list only the first entry is edited, which matches the
                    // single-selection rule of CanEditEnable.
                    componentDataInput = ((IList)parameter).Cast<ComponentDataViewModel>().ToList().First().ComponentData;
                }

                // The dialog gets a new view model over the same component data, and its result is
                // not checked.
                ComponentDataViewModel masterComponentData = new ComponentDataViewModel(componentDataInput);
                viewService.ShowDialog<FluidComponentEditor>(masterComponentData, DialogMode.OkCancel);
            }
        }

        private static void DeleteMasterComponent(object parameter)
        {
            // Rechecks the delete rule, so a call that skips the can-execute check does nothing
            // for an empty, null or disallowed selection.
            if (CanDeleteEnable(parameter))
            {
                using (var trans = NuDataManager.NewTransaction())
                {
                    var selectedComponentsDataView = ((IList)parameter).Cast<ComponentDataViewModel>().ToList();

                    selectedComponentsDataView.ForEach(x =>
                    {
                        FluidComponent fluid = x.ComponentData.FluidComponent;
                        // Each component is locked before being deactivated and deleted; its view
                        // model is then disposed, and one commit covers the whole selection.
                        trans.Lock(fluid);

                        fluid.IsActive = false;
                        var domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();
                        FluidComponentAccessor.GetFacadeAccessor(domainObjectHost).Delete(fluid);
                        x.Dispose();
                    });
                    trans.Commit();
                }
            }
        }
    }
}

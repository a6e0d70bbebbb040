/*
 * Gathers type well property view models so their display titles can be edited. When
 * SaveItemCommand runs with one of them as its parameter, the changed title is saved through the
 * plugin manager facade. A failed save is reported in an error dialog, and the view model keeps
 * the edited title.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Ofm.Common.Interfaces;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class TypeWellPropertyNameViewModel : ViewModelBase, ISupportTitle
    {
        public ObservableCollection<TypeWellPropertyViewModel> TitleViewModels { get; } = new ObservableCollection<TypeWellPropertyViewModel>();

        public TypeWellPropertyNameViewModel(IEnumerable<TypeWellPropertyViewModel> viewModels)
        {
            foreach(TypeWellPropertyViewModel viewModel in viewModels)
            {
                TitleViewModels.Add(viewModel);
            }

            SaveItemCommand = new RelayCommand(SaveItem);
        }

        public string Title => "Titles";
        public System.Windows.Input.ICommand SaveItemCommand { get; set; }

        /// <summary>
        /// Parameters that are not a TypeWellPropertyViewModel are ignored; the property's Name is
        /// the key and its Title is the new display name.
        /// </summary>
        protected void SaveItem(object item)
        {
            if (!(item is TypeWellPropertyViewModel viewModel))
            {
                return;
            }

            try
            {
                PluginManagerFacade.UpdateTypeWellCommentDisplayName(viewModel.Name, viewModel.Title);
            }
            catch (Exception e)
            {
                MessageBoxService.ShowErrorDialog("Failed to save new name. \n" + e.Message, "Save Status");
            }
        }
    }
}

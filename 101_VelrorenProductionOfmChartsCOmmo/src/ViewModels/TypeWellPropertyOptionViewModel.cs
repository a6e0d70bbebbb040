/*
 * Keeps the editable list of allowed values for one type well property. The list is built lazily
 * from the inherited ValueList when SelectionViewModels is read while empty. Rows added through
 * AddItemCommand start unsaved, and SaveItemCommand checks them for duplicates and stores them
 * through the plugin manager facade. RemoveItemCommand deletes stored rows through the facade and
 * drops unsaved or flagged ones. Each row carries RemoveItemCommand so it can remove itself.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class TypeWellPropertyOptionViewModel : TypeWellPropertyViewModel
    {
        private readonly ObservableCollection<SelectionItem> _selectionViewModels = new ObservableCollection<SelectionItem>();
        public TypeWellPropertyOptionViewModel(string name) : base(name)
        {
            // Adding is disabled while any row is flagged as a duplicate, so that row must be
            // fixed or removed first.
            AddItemCommand = new RelayCommand(c => AddItem(), c => !HasErrors);
            RemoveItemCommand = new RelayCommand(RemoveItem);
            SaveItemCommand = new RelayCommand(SaveItem);
        }

        /// <summary>
        /// Any read while the list is empty calls LoadData, including after every row has been
        /// removed, and that refills the list from ValueList.
        /// </summary>
        public ObservableCollection<SelectionItem> SelectionViewModels
        {
            get
            {
                if (!_selectionViewModels.Any())
                {
                    LoadData();
                }

                return _selectionViewModels;
            }
        }

        public bool HasErrors => (_selectionViewModels != null) && _selectionViewModels.Any(x => x.HasError);

        public ICommand AddItemCommand { get; }
        public ICommand RemoveItemCommand { get; }
        public ICommand SaveItemCommand { get; set; }

        protected void AddItem()
        {
            // New rows go to the top with an empty name, and SaveItem ignores them until a name is
            // entered.
            SelectionViewModels.Insert(0, new SelectionItem(string.Empty, RemoveItemCommand){HasSaved = false});
        }

        protected void RemoveItem(object parameter)
        {
            if (!(parameter is SelectionItem item))
            {
                return;
            }

            // A row flagged as a duplicate or not yet saved was never stored, so it is dropped
            // from the list without a delete call.
            if (item.HasError || !item.HasSaved)
            {
                SelectionViewModels.Remove(item);
                return;
            }

            try
            {
                // The row leaves the list only when the facade reports that the delete succeeded.
                if (PluginManagerFacade.DeleteTypeWellCommentItem(Name, item.Name))
                {
                    SelectionViewModels.Remove(item);
                }
            }
            catch (Exception e)
            {
                MessageBoxService.ShowErrorDialog("Failed to delete the selected item. \n" + e.Message, "Delete Item");
            }
        }

        protected IMessageBox MessageBoxService => OfmServices.MessageBoxService;

        protected IPluginManagerFacade PluginManagerFacade => OfmServices.PluginManagerFacade;

        protected void SaveItem(object item)
        {
            if (!(item is SelectionItem model))
            {
                return;
            }

            if (string.IsNullOrEmpty(model.Name))
            {
                return;
            }

            if (model.HasSaved)
            {
                return;
            }

            // The row being saved is itself in the list, so a count above one means another row
            // has the same name; for rows A and a new A the count is 2.
            if (ValidateDuplicateItems(model.Name))
            {
                model.HasError = true;
                return;
            }

            try
            {
                PluginManagerFacade.AddTypeWellCommentItem(Name, model.Name);
            }
            catch (Exception e)
            {
                MessageBoxService.ShowErrorDialog("Failed to save the new item. \n" +  e.Message, "Save Status");
            }

            model.HasError = false;
            model.HasSaved = true;
        }

        /// <summary>
        /// Fills the backing field directly rather than through SelectionViewModels, so the
        /// getter's load-on-empty check is not re-entered; null or empty values are skipped and
        /// each loaded row is marked saved.
        /// </summary>
        public void LoadData()
        {
            if (ValueList == null)
            {
                return;
            }

            foreach (string option in ValueList.Where(x => !string.IsNullOrEmpty(x)))
            {
                _selectionViewModels.Add(new SelectionItem(option, RemoveItemCommand) { HasSaved = true });
            }
        }

        public bool ValidateDuplicateItems(string item)
        {
            return _selectionViewModels.Count(x => x.Name == item) > 1;
        }
    }
}

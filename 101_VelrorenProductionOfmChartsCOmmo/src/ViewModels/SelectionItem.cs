/*
 * Holds one named entry of an editable option list, with the command that removes it and two
 * flags: HasSaved marks a stored entry and HasError marks one rejected as a duplicate.
 */
using System.Windows.Input;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class SelectionItem : ViewModelBase
    {
        public SelectionItem(string name, ICommand removeCommand)
        {
            Name = name;
            RemoveSelectionItemCommand = removeCommand;
        }

        public ICommand RemoveSelectionItemCommand
        {
            get { return GetValue<ICommand>(); }
            private set { SetValue(value); }
        }

        public string Name
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public bool HasError
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public bool HasSaved
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Rows are equal when their names match by ordinal comparison, so equality-based lookups
        /// such as ObservableCollection.Remove find the first row with that name.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is SelectionItem selectionItem) && Name.Equals(selectionItem.Name);
        }
    }
}

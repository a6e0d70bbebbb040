// Written for this build: the first commit uses this view model of the Ofm common assembly but no
// part holds it. Only the members that its callers use.
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// A check box item of a selector. When its selection changes it runs its command with itself,
    /// if the command allows it at that moment.
    /// </summary>
    public class SelectableItemViewModel<T> : ViewModelBase, ISelectableItem
    {
        private bool? isSelected;

        private bool isPicked;

        public SelectableItemViewModel(T model, string displayName, bool isSelected, ICommand command)
        {
            Model = model;
            DisplayName = displayName;
            this.isSelected = isSelected;
            Command = command;
        }

        public T Model { get; }

        public string DisplayName { get; }

        public ICommand Command { get; }

        public bool? IsSelected
        {
            get { return isSelected; }
            set
            {
                if (!Set(ref isSelected, value))
                {
                    return;
                }

                if (Command != null && Command.CanExecute(this))
                {
                    Command.Execute(this);
                }
            }
        }

        public bool IsPicked
        {
            get { return isPicked; }
            set { Set(ref isPicked, value); }
        }

        public object GetModel()
        {
            return Model;
        }
    }
}

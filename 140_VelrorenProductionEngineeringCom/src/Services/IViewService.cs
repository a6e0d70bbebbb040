using System;
using System.Windows;
using Velroren.Production.Engineering.CommonInterfaces.Enums;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>Where a view of a model item is shown.</summary>
    public enum ViewTarget
    {
        Main,
        EditDialog,
        MainDockingContainer,
    }

    /// <summary>
    /// The desktop's view service: creates the views and view models of model items, shows them
    /// as the active view or in dialogs, asks the user to confirm, and picks files and folders.
    /// </summary>
    public partial interface IViewService
    {
        /// <summary>Raised when another view becomes the active one.</summary>
        event EventHandler<ViewServiceEventArgs> ActiveViewChanged;

        /// <summary>Raised when a workspace opens and its default view is to be shown.</summary>
        event EventHandler<ViewLauncherEventArgs> DefaultViewLaunched;

        /// <summary>
        /// Registers a main (document) view: the view model factory for a context, how a saved
        /// context is read back, which view model shows a context, and whether the view is single.
        /// </summary>
        void RegisterMainView<TContext, TViewModel, TView>(
            Func<TContext, TViewModel> viewModelFactory,
            Func<byte[], TContext> contextDeserializer,
            Func<TContext, TViewModel, bool> viewModelMatches,
            bool isSinglton = false)
            where TViewModel : ViewModel
            where TView : FrameworkElement, new();

        /// <summary>Registers a page of the options dialog: its view model and the view that shows it.</summary>
        void RegisterOptionView<TViewModel, TView>() where TViewModel : ViewModel where TView : FrameworkElement, new();

        /// <summary>Shows the registered main view of the context, or brings its open view forward; true when a view shows it.</summary>
        bool AddOrActivateView<TContext, TViewModel>(TContext context) where TViewModel : ViewModel;

        /// <summary>Brings forward an open view of the given type whose view model matches; false when none is open.</summary>
        bool ActivateView<TView, TViewModel>(Func<TViewModel, bool> viewModelMatches) where TView : FrameworkElement where TViewModel : ViewModel;

        Type GetViewType(object item, ViewTarget target);

        ViewModel CreateViewModel(object item, ViewTarget target);

        FrameworkElement CreateView(object item, ViewTarget target);

        /// <summary>Shows the item's view as the active context view and returns its view model.</summary>
        ViewModel ShowActiveContextView(object item, object context = null);

        /// <summary>Shows a new view of the given type over the view model; true when the user accepted.</summary>
        bool ShowDialog<TView>(object viewModel, DialogMode mode = DialogMode.Modal) where TView : FrameworkElement, new();

        bool ShowDialog(FrameworkElement view, string title = null, DialogMode mode = DialogMode.Modal, SizeToContent sizeToContent = SizeToContent.WidthAndHeight);

        /// <summary>Closes the open dialog that shows a view of the given type.</summary>
        void CloseDialog<TView>() where TView : FrameworkElement;

        /// <summary>The view model type of the active main view, or null when none is active.</summary>
        Type ActiveViewType { get; }

        /// <summary>Closes the modal dialog that shows a view model of the given type, with its result.</summary>
        void CloseModalDialog(bool result, Type viewModelType);

        /// <summary>Asks the user to confirm; true on yes.</summary>
        bool Warn(string caption, string message);

        /// <summary>Asks the user yes or no (and cancel when allowed); null when cancelled or dismissed.</summary>
        bool? Confirm(string caption, string message, bool allowCancel = false);

        /// <summary>Closes the open views of the view type with the given name.</summary>
        void RemoveView(string viewName);

        void Info(string caption, string message);

        void Error(string caption, string message, Exception exception = null);

        void Find(IFindService findService);

        void OpenFile(string filter, string initialPath, Action<object> fileSelected);

        void OpenDirectory(string description, Action<object> directorySelected);

        void Save(string filter, string fileName, Action<object> fileSelected);

        /// <summary>Sizes the floating dialog that shows the view model to the given size.</summary>
        void SetFloatingDialogSize(object viewModel, Size size);
    }

    /// <summary>The workspace whose default view is launched.</summary>
    public class ViewLauncherEventArgs : EventArgs
    {
        public ViewLauncherEventArgs(Velroren.Production.Engineering.Model.StandardDomain.WorkspaceType workspaceType)
        {
            WorkspaceType = workspaceType;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.WorkspaceType WorkspaceType { get; }
    }

    public class ViewServiceEventArgs : EventArgs
    {
        public ViewServiceEventArgs(Type viewType)
        {
            ViewType = viewType;
        }

        /// <summary>The type of the active view, or null when none is active.</summary>
        public Type ViewType { get; }
    }
}

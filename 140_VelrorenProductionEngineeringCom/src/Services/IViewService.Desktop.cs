using System;
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Engineering.Common.Primitives;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// What the desktop's shell asks of its view service besides the views of model items: the
    /// context views of model items and the option pages it registers at start, the docking
    /// layout, questions with a cancel choice, dialogs to close, and the support e-mail.
    /// </summary>
    public partial interface IViewService
    {
        /// <summary>Raised when another docking layout is chosen.</summary>
        event EventHandler<ViewServiceEventArgs> CurrentLayoutChanged;

        /// <summary>The shell's docking layout; <see cref="Layout.Custom"/> once the user moves a docked window.</summary>
        Layout CurrentLayout { get; set; }

        /// <summary>Registers the view and view model that show a model item of the given type as the active context.</summary>
        void RegisterContextView<TContext, TViewModel, TView>() where TViewModel : ViewModel where TView : FrameworkElement, new();

        /// <summary>Shows the views of view models of the given type in floating windows only.</summary>
        void RegisterAlwaysFloatingView(Type viewModelType);

        /// <summary>A new view model of each registered option page.</summary>
        IEnumerable<ViewModel> GetOptionViewModels();

        /// <summary>The open view of the given type whose view model is of the given type, or null.</summary>
        TView GetView<TView, TViewModel>() where TView : FrameworkElement where TViewModel : ViewModel;

        bool ViewExists(Type viewType);

        /// <summary>Forgets which views were open, so that a workspace opens with its default views.</summary>
        void ResetPreviouslyOpenedViews();

        /// <summary>Closes the dialogs whose view models match.</summary>
        void CloseDialogs(Func<ViewModel, bool> viewModelMatches);

        /// <summary>Closes every dialog that shows a view of the given type.</summary>
        void CloseAllDialogs<TView>() where TView : FrameworkElement;

        /// <summary>Starts an e-mail to the given address with the subject, the text and an attached file, on the dispatcher's thread.</summary>
        void WriteEmail(string address, string subject, string body, string attachment, IDispatcher dispatcher);
    }
}

/*
 * Hosts a single UserControl view as the content of a ribbon dialog window. The view goes into
 * either a scrollable presenter or a plain one, depending on the view's ViewBehaviorAttribute. If
 * the system is synchronizing when the window is built, it listens to the state service's
 * synchronous progress and disables itself while that progress is indeterminate. OnClosing removes
 * that handler. For non-modal windows it also pushes pending SelectAllOnFocusTextBox edits, then
 * disposes the ViewModel data context and detaches the view. OkCommand sets DialogResult for modal
 * windows and otherwise closes only when optional commit is enabled.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Themes;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Ribbon;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    [ExcludeFromCodeCoverage]
    public partial class ViewDialog : RibbonWindow
    {
        /// <summary>
        /// Holds the view most recently passed to SetContent, and is cleared to null during
        /// OnClosing.
        /// </summary>
        private UserControl _currentView;

        public static readonly DependencyProperty IsOptionalCommitEnabledProperty =
            DependencyProperty.Register("IsOptionalCommitEnabled", typeof(Boolean), typeof(ViewDialog));

        public static readonly DependencyProperty IsOptionalCloseEnabledProperty =
            DependencyProperty.Register("IsOptionalCloseEnabled", typeof(Boolean), typeof(ViewDialog));

        public static readonly DependencyProperty IsOptionalApplyEnabledProperty =
            DependencyProperty.Register("IsOptionalApplyEnabled", typeof(Boolean), typeof(ViewDialog));

        public static readonly DependencyProperty IsOptionalHelpEnabledProperty =
            DependencyProperty.Register("IsOptionalHelpEnabled", typeof(Boolean), typeof(ViewDialog));

        /// <summary>
        /// Defaults to true until SetContent replaces it with the value computed for the hosted
        /// view.
        /// </summary>
        public static readonly DependencyProperty IsScrollableContentProperty =
            DependencyProperty.Register("IsScrollableContent", typeof(Boolean), typeof(ViewDialog), new UIPropertyMetadata(true));
        
        public static readonly DependencyProperty CustomApplyTextProperty =
            DependencyProperty.Register("CustomApplyText", typeof(String), typeof(ViewDialog));

        public bool IsOptionalCommitEnabled
        {
            get { return (bool)GetValue(IsOptionalCommitEnabledProperty); }
            set { SetValue(IsOptionalCommitEnabledProperty, value); }
        }

        public bool IsOptionalCloseEnabled
        {
            get { return (bool)GetValue(IsOptionalCloseEnabledProperty); }
            set { SetValue(IsOptionalCloseEnabledProperty, value); }
        }

        public bool IsOptionalApplyEnabled
        {
            get { return (bool)GetValue(IsOptionalApplyEnabledProperty); }
            set { SetValue(IsOptionalApplyEnabledProperty, value); }
        }

        public bool IsOptionalHelpEnabled
        {
            get { return (bool)GetValue(IsOptionalHelpEnabledProperty); }
            set { SetValue(IsOptionalHelpEnabledProperty, value); }
        }

        public bool IsScrollableContent
        {
            get { return (bool)GetValue(IsScrollableContentProperty); }
            private set { SetValue(IsScrollableContentProperty, value); }
        }

        public string CustomApplyText
        {
            get { return (string)GetValue(CustomApplyTextProperty); }
            set { SetValue(CustomApplyTextProperty, value); }
        }

        public ViewDialog()
        {
            // OkCommand raises no change notification, so it is assigned before
            // InitializeComponent to be available to anything the markup binds to it.
            this.OkCommand = new RelayCommand(o => this.DoOk(o));
            this.InitializeComponent();

            // The handler is attached only if the system is synchronizing at construction time.
            // Otherwise IsEnabled is never driven by the progress state.
            if (NuSystem.State == NuSystemState.Synchronizing)
            {
                var stateService = ServiceDirectory.GetService<IStateService>();
                if (stateService != null)
                {
                    var progressEntry = stateService.SynchronousProgress as ProgressEntry;
                    progressEntry.IsIndeterminateChanged += new EventHandler(SynchronousProgress_IsIndeterminateChanged);
                }
            }

            // Removes the minimize button when the window chrome is available.
            var chrome = WindowChrome.GetChrome(this);
            if (chrome != null)
            {
                chrome.HasMinimizeButton = false;
            }
        }

        public bool IsModal
        {
            // Reads the non-public _showingAsDialog field of the WPF Window class through
            // reflection. This field is true while the window is shown with ShowDialog.
            get { return (bool)typeof(Window).GetField("_showingAsDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
        }

        /// <summary>
        /// Becomes true at the start of OnClosing and is never reset in this class.
        /// </summary>
        public bool IsClosing { get; private set; }

        public ICommand OkCommand { get; private set; }

        public UserControl CurrentView
        {
            get
            {
                return this._currentView;
            }
        }

        /// <summary>
        /// Matches only the exact runtime type of the hosted view, so a derived view type does not
        /// match. A null type or an empty dialog gives false.
        /// </summary>
        public bool Contains(System.Type type)
        {
            if (type == null)
            {
                return false;
            }

            if (this._currentView == null)
            {
                return false;
            }

            return this._currentView.GetType() == type;
        }

        /// <summary>
        /// Valid only for a window shown with ShowDialog, because WPF throws when DialogResult is
        /// set on any other window.
        /// </summary>
        public void CloseModal(bool result)
        {
            this.DialogResult = result;
            this.Close();
        }

        public void SetContent(UserControl view)
        {
            _currentView = view;

            ViewBehaviorAttribute behaviors = null;
            // Inherited attributes are included, and only the first one found is used.
            Object[] objs = view.GetType().GetCustomAttributes(typeof(ViewBehaviorAttribute), true);
            if (objs != null)
            {
                if(objs.Any())
                {
                    behaviors = (ViewBehaviorAttribute)objs.First();
                }
            }

            // Content scrolls only if the view holds no RibbonView logical child, carries the
            // attribute, and its FloatSize is Default. For example, a view with no attribute
            // leaves behaviors null, so it goes into DialogContent unscrolled.
            var isScrollableContent = (Utilities.GetLogicalChild<RibbonView>(view) == null && behaviors != null && (behaviors != null && behaviors.FloatSize == SizeDimension.Default));

            // An element cannot have two visual parents. A view that is already attached is
            // therefore cleared from both presenters before it is placed again.
            DependencyObject dependencyObject = VisualTreeHelper.GetParent(view);
            if (dependencyObject != null)
            {
                this.ScrollableDialogContent.Content = null;
                this.DialogContent.Content = null;
            }

            // Exactly one presenter holds the view afterwards, and the other is emptied.
            if (isScrollableContent)
            {
                this.ScrollableDialogContent.Content = view;
                this.DialogContent.Content = null;
            }
            else
            {
                this.DialogContent.Content = view;
                this.ScrollableDialogContent.Content = null;
            }

            this.IsScrollableContent = isScrollableContent;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (NuSystem.State == NuSystemState.Synchronizing)
            {
                var stateService = ServiceDirectory.GetService<IStateService>();
                if (stateService != null)
                {
                    var progressEntry = stateService.SynchronousProgress as ProgressEntry;
                    progressEntry.IsIndeterminateChanged -= this.SynchronousProgress_IsIndeterminateChanged;
                }
            }

            // Set before teardown so that code running during closing can see the window is
            // closing.
            this.IsClosing = true;

            // Edits in non-modal dialogs are pushed to their bindings here, while the data context
            // still exists to receive them.
            if (!this.IsModal)
            {
                this.ApplyTextBoxChanges(this.Content as DependencyObject);
            }

            // The data context is detached before disposal, so bindings stop reading from the view
            // model it disposes.
            ViewModel viewModel = this.DataContext as ViewModel;
            if (viewModel != null)
            {
                this.DataContext = null;
                viewModel.Dispose();
            }

            if (_currentView != null)
            {
                _currentView.DataContext = null;
            }
            _currentView = null;
            // Both presenters are emptied so the view is released from the window's visual tree.
            this.ScrollableDialogContent.Content = null;
            this.DialogContent.Content = null;

            base.OnClosing(e);
        }

        /// <summary>
        /// Walks the visual tree depth-first from the given element and calls ForceUpdateIfChanged
        /// on each SelectAllOnFocusTextBox found. A null element returns at once.
        /// </summary>
        public void ApplyTextBoxChanges(DependencyObject currentVisual)
        {
            if (currentVisual == null)
            {
                return;
            }
            int childrenCount = VisualTreeHelper.GetChildrenCount(currentVisual);
            for (int index = 0; index < childrenCount; index++)
            {
                DependencyObject currentChild = VisualTreeHelper.GetChild(currentVisual, index);
                var selectAllTextBox = currentChild as SelectAllOnFocusTextBox;
                if (selectAllTextBox != null)
                {
                    selectAllTextBox.ForceUpdateIfChanged();
                }
                // Recursion continues into every child, including text boxes, so nested text boxes
                // are reached too.
                ApplyTextBoxChanges(currentChild);
            }
        }

        private void SynchronousProgress_IsIndeterminateChanged(object sender, EventArgs e)
        {
            // The enabled-state update is passed to the window's dispatcher instead of running
            // directly in the event handler.
            this.Dispatcher.SafeInvoke(() => this.UpdateIsEnabledBasedOnIndeterminateState());
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void DoOk(object obj)
        {
            // Setting DialogResult on a modal window closes it with a true result.
            if (this.IsModal)
            {
                this.DialogResult = true;
            }
            else
            {
                // In a non-modal window, OK does nothing unless IsOptionalCommitEnabled is set.
                if (this.IsOptionalCommitEnabled)
                {
                    this.Close();
                }
            }
        }

        private void UpdateIsEnabledBasedOnIndeterminateState()
        {
            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                // The window is disabled while the progress is indeterminate and re-enabled once
                // it becomes determinate.
                this.IsEnabled = !stateService.SynchronousProgress.IsIndeterminate;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// The desktop's view service (missing from every part): it keeps the views registered for
    /// model items (context views), documents (main views) and option pages, creates them with
    /// their view models, shows them in windows owned by the shell, asks the user through message
    /// boxes and picks files through the common dialogs. The shell's regions are kept for the
    /// modules that add their views to them.
    /// </summary>
    internal class ViewService : IViewService
    {
        private readonly IRegionManager _regionManager;
        private readonly Dictionary<Type, Tuple<Type, Type>> _contextViews = new Dictionary<Type, Tuple<Type, Type>>();
        private readonly Dictionary<Type, MainView> _mainViews = new Dictionary<Type, MainView>();
        private readonly List<Tuple<Type, Type>> _optionViews = new List<Tuple<Type, Type>>();
        private readonly HashSet<Type> _alwaysFloating = new HashSet<Type>();
        private readonly List<Window> _windows = new List<Window>();
        private Layout _currentLayout;

        public ViewService(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public event EventHandler<ViewServiceEventArgs> ActiveViewChanged;

        public event EventHandler<ViewLauncherEventArgs> DefaultViewLaunched;

        public event EventHandler<ViewServiceEventArgs> CurrentLayoutChanged;

        public Layout CurrentLayout
        {
            get { return _currentLayout; }
            set
            {
                if (_currentLayout == value)
                    return;
                _currentLayout = value;
                CurrentLayoutChanged?.Invoke(this, new ViewServiceEventArgs(null));
            }
        }

        public void RegisterMainView<TContext, TViewModel, TView>(Func<TContext, TViewModel> viewModelFactory, Func<byte[], TContext> contextDeserializer,
            Func<TContext, TViewModel, bool> viewModelMatches, bool isSinglton)
            where TViewModel : ViewModel where TView : FrameworkElement, new()
        {
            _mainViews[typeof(TViewModel)] = new MainView(typeof(TView), context => viewModelFactory((TContext)context),
                (context, viewModel) => viewModelMatches((TContext)context, (TViewModel)viewModel), isSinglton);
        }

        public void RegisterContextView<TContext, TViewModel, TView>() where TViewModel : ViewModel where TView : FrameworkElement, new()
        {
            _contextViews[typeof(TContext)] = Tuple.Create(typeof(TViewModel), typeof(TView));
        }

        public void RegisterOptionView<TViewModel, TView>() where TViewModel : ViewModel where TView : FrameworkElement, new()
        {
            _optionViews.Add(Tuple.Create(typeof(TViewModel), typeof(TView)));
        }

        public void RegisterAlwaysFloatingView(Type viewModelType)
        {
            _alwaysFloating.Add(viewModelType);
        }

        public IEnumerable<ViewModel> GetOptionViewModels()
        {
            return _optionViews.Select(option => (ViewModel)Activator.CreateInstance(option.Item1)).ToList();
        }

        public bool AddOrActivateView<TContext, TViewModel>(TContext context) where TViewModel : ViewModel
        {
            if (!_mainViews.TryGetValue(typeof(TViewModel), out var mainView))
                return false;
            var open = _windows.FirstOrDefault(window => window.DataContext is TViewModel viewModel && (mainView.IsSingle || mainView.Matches(context, viewModel)));
            if (open != null)
                return open.Activate();
            var view = (FrameworkElement)Activator.CreateInstance(mainView.ViewType);
            view.DataContext = mainView.CreateViewModel(context);
            ShowWindow(view, ((ViewModel)view.DataContext).Title, DialogMode.Modeless, SizeToContent.Manual);
            return true;
        }

        public bool ActivateView<TView, TViewModel>(Func<TViewModel, bool> viewModelMatches) where TView : FrameworkElement where TViewModel : ViewModel
        {
            var open = _windows.FirstOrDefault(window => window.Content is TView && window.DataContext is TViewModel viewModel && viewModelMatches(viewModel));
            return open != null && open.Activate();
        }

        public TView GetView<TView, TViewModel>() where TView : FrameworkElement where TViewModel : ViewModel
        {
            return _windows.Select(window => window.Content).OfType<TView>().FirstOrDefault(view => view.DataContext is TViewModel);
        }

        public bool ViewExists(Type viewType)
        {
            return _windows.Any(window => viewType.IsInstanceOfType(window.Content));
        }

        public Type GetViewType(object item, ViewTarget target)
        {
            return FindContextView(item)?.Item2;
        }

        public ViewModel CreateViewModel(object item, ViewTarget target)
        {
            var registered = FindContextView(item);
            return registered == null ? null : (ViewModel)Activator.CreateInstance(registered.Item1, item);
        }

        public FrameworkElement CreateView(object item, ViewTarget target)
        {
            var registered = FindContextView(item);
            if (registered == null)
                return null;
            var view = (FrameworkElement)Activator.CreateInstance(registered.Item2);
            view.DataContext = CreateViewModel(item, target);
            return view;
        }

        public ViewModel ShowActiveContextView(object item, object context = null)
        {
            var view = CreateView(item, ViewTarget.Main);
            if (view == null)
                return null;
            var viewModel = (ViewModel)view.DataContext;
            ShowWindow(view, viewModel.Title, DialogMode.Modeless, SizeToContent.WidthAndHeight);
            ActiveViewChanged?.Invoke(this, new ViewServiceEventArgs(view.GetType()));
            return viewModel;
        }

        public bool ShowDialog<TView>(object viewModel, DialogMode mode = DialogMode.Modal) where TView : FrameworkElement, new()
        {
            var view = new TView { DataContext = viewModel };
            var floating = viewModel != null && _alwaysFloating.Contains(viewModel.GetType());
            return ShowWindow(view, (viewModel as ViewModel)?.Title, floating ? DialogMode.Modeless : mode, SizeToContent.WidthAndHeight);
        }

        public bool ShowDialog(FrameworkElement view, string title = null, DialogMode mode = DialogMode.Modal, SizeToContent sizeToContent = SizeToContent.WidthAndHeight)
        {
            return ShowWindow(view, title, mode, sizeToContent);
        }

        public void CloseModalDialog(bool result, Type viewModelType)
        {
            foreach (var window in _windows.Where(window => viewModelType.IsInstanceOfType(window.DataContext)).ToList())
            {
                window.DialogResult = result;
            }
        }

        public void CloseDialogs(Func<ViewModel, bool> viewModelMatches)
        {
            foreach (var window in _windows.Where(window => window.DataContext is ViewModel viewModel && viewModelMatches(viewModel)).ToList())
                window.Close();
        }

        public void CloseDialog<TView>() where TView : FrameworkElement
        {
            _windows.FirstOrDefault(window => window.Content is TView)?.Close();
        }

        public Type ActiveViewType => _windows.FirstOrDefault(window => window.IsActive)?.DataContext?.GetType();

        public void CloseAllDialogs<TView>() where TView : FrameworkElement
        {
            foreach (var window in _windows.Where(window => window.Content is TView).ToList())
                window.Close();
        }

        public void RemoveView(string viewName)
        {
            foreach (var window in _windows.Where(window => (window.Content as FrameworkElement)?.Name == viewName).ToList())
                window.Close();
        }

        public void ResetPreviouslyOpenedViews()
        {
            foreach (var window in _windows.ToList())
                window.Close();
        }

        public void SetFloatingDialogSize(object viewModel, Size size)
        {
            foreach (var window in _windows.Where(window => window.DataContext == viewModel))
            {
                window.SizeToContent = SizeToContent.Manual;
                window.Width = size.Width;
                window.Height = size.Height;
            }
        }

        public bool? Confirm(string caption, string message, bool allowCancel = false)
        {
            switch (MessageBox.Show(message, caption, allowCancel ? MessageBoxButton.YesNoCancel : MessageBoxButton.YesNo, MessageBoxImage.Question))
            {
                case MessageBoxResult.Yes:
                    return true;
                case MessageBoxResult.No:
                    return false;
                default:
                    return null;
            }
        }

        public bool Warn(string caption, string message)
        {
            return MessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK) == MessageBoxResult.OK;
        }

        public void Info(string caption, string message)
        {
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void Error(string caption, string message, Exception exception = null)
        {
            // The callers that hand an exception give its message as the message.
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public void Find(IFindService findService)
        {
            ShowWindow(new FindView { DataContext = new FindViewModel(findService) }, null, DialogMode.Modeless, SizeToContent.WidthAndHeight);
        }

        public void OpenFile(string filter, string initialPath, Action<object> fileSelected)
        {
            var dialog = new OpenFileDialog { Filter = filter, InitialDirectory = initialPath };
            if (dialog.ShowDialog() == true)
                fileSelected(dialog.FileName);
        }

        public void OpenDirectory(string description, Action<object> directorySelected)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { Description = description })
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    directorySelected(dialog.SelectedPath);
            }
        }

        public void Save(string filter, string fileName, Action<object> fileSelected)
        {
            var dialog = new SaveFileDialog { Filter = filter, FileName = fileName };
            if (dialog.ShowDialog() == true)
                fileSelected(dialog.FileName);
        }

        /// <summary>Opens the user's mail program on a new message; the attachment's path is named in its text.</summary>
        public void WriteEmail(string address, string subject, string body, string attachment, IDispatcher dispatcher)
        {
            var text = string.IsNullOrEmpty(attachment) ? body : body + Environment.NewLine + attachment;
            dispatcher.BeginInvoke(() => Process.Start("mailto:" + address + "?subject=" + Uri.EscapeDataString(subject ?? string.Empty) + "&body=" + Uri.EscapeDataString(text ?? string.Empty)));
        }

        private Tuple<Type, Type> FindContextView(object item)
        {
            for (var type = item?.GetType(); type != null; type = type.BaseType)
            {
                if (_contextViews.TryGetValue(type, out var registered))
                    return registered;
            }

            return null;
        }

        private bool ShowWindow(FrameworkElement view, string title, DialogMode mode, SizeToContent sizeToContent)
        {
            // A view control is shown in 086's dialog window, over its OK and Cancel buttons.
            var window = view is UserControl ? new ViewDialog() : new Window { Content = view };
            // Read before the dialog shows: as it closes, 086's dialog detaches the view's view model.
            var viewModel = view.DataContext as ViewModel;
            (window as ViewDialog)?.SetContent((UserControl)view);
            window.DataContext = view.DataContext;
            window.Title = title ?? string.Empty;
            window.SizeToContent = sizeToContent;
            window.Owner = Application.Current?.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _windows.Add(window);
            window.Closed += (sender, args) => _windows.Remove(window);
            if (mode == DialogMode.Modeless || mode == DialogMode.ModelessInstance)
            {
                window.Show();
                return true;
            }

            var accepted = window.ShowDialog() == true;
            if (mode == DialogMode.OkCancel && accepted && viewModel != null)
                return viewModel.Commit();
            return accepted;
        }

        private class MainView
        {
            public MainView(Type viewType, Func<object, ViewModel> createViewModel, Func<object, ViewModel, bool> matches, bool isSingle)
            {
                ViewType = viewType;
                CreateViewModel = createViewModel;
                Matches = matches;
                IsSingle = isSingle;
            }

            public Type ViewType { get; }

            public Func<object, ViewModel> CreateViewModel { get; }

            public Func<object, ViewModel, bool> Matches { get; }

            public bool IsSingle { get; }
        }
    }
}

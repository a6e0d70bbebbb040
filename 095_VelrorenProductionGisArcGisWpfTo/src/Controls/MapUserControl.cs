/*
 * Base for the toolkit's dialog controls, keeping a MapViewModel, title and icon. On Show or
 * ShowDialog it wraps itself in a lazily created, non-resizable WPF Window. The window's owner
 * comes from the parent argument when that lies in a WPF window, otherwise from the top-level
 * Win32 window above the map control. When built with a view model, the control merges a style
 * dictionary on its first Loaded event. Close only hides the window, and the window reference is
 * reset when the window itself closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using Velroren.Production.Gis;
using Velroren.Production.Gis.Data;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Controls
{
    public class MapUserControl : UserControl
    {
        /// <summary>
        /// Returns the parent window handle, or 0 when there is none, which ends the walk in
        /// GetWindow.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetParent(int hwnd);

        /// <summary>
        /// Called by Hide when the control has no window of its own.
        /// </summary>
        public delegate void MapUserControlCloseCallBack();
        private string _title = "NoTitle";
        private BitmapFrame _icon;
        private MapViewModel _mapViewModel;
        protected Window _window;
        /// <summary>
        /// Read only by the getter and the three-argument constructor, where it is still true, so
        /// that constructor always hooks Loaded.
        /// </summary>
        private bool _useLocalResources = true;
        /// <summary>
        /// URIs merged into Resources; AddStyles fills it from _style only while it is empty.
        /// </summary>
        private List<string> _styles = new List<string>();
        private string _style = "pack://application:,,,/Velroren.Production.Gis.ArcGisWpf.Toolkit;component/Styles/AllStyles.xaml";
        private bool _loaded = false;

        public event EventHandler<EventArgs> OnWindowClosed;
        /// <summary>
        /// Setting a URI replaces the list with that single entry and, if the control has already
        /// loaded, re-merges at once. Before loading, the merge waits for the Loaded handler.
        /// </summary>
        public string Styles
        {
            get
            {
                return _style;
            }
            set 
            { 
                _style = value;
                _useLocalResources = true;
                _styles.Clear();
                AddStyles();
                if (_loaded)
                {
                    AddResources();
                }
            }
        }
        public bool UseLocalResources
        {
            get
            {
                return _useLocalResources;
            }
            set
            {
                _useLocalResources = value;
            }
        }

        /// <summary>
        /// Leaves the view model null and hooks no Loaded handler, so _loaded stays false and
        /// setting Styles never merges a dictionary.
        /// </summary>
        public MapUserControl()
        {
        }

        public MapUserControl(MapViewModel mapViewModel, string title, BitmapFrame icon)
        {
            if (_useLocalResources)
            {
                this.Loaded += new RoutedEventHandler(MapUserControl_LoadedAddLocalResources);
            }

            _mapViewModel = mapViewModel;
            if (_mapViewModel != null)
            {
                _mapViewModel.UserControl = this;
            }
            this.Title = title;
            this.Icon = icon;
            this.DataContext = mapViewModel;
        }

        void MapUserControl_LoadedAddLocalResources(object sender, RoutedEventArgs e)
        {
            // Unsubscribes so that later Loaded events, such as after the control moves into a new
            // window, do not merge again; later changes arrive through the Styles setter.
            this.Loaded -= new RoutedEventHandler(MapUserControl_LoadedAddLocalResources);
            _loaded = true;

            AddStyles();
            AddResources();
        }

        private void AddStyles()
        {
            if (_styles.Count == 0)
            {
                _styles.Add(_style);
            }
        }
        private void AddResources()
        {
            // Cleared first so each call replaces the merged dictionaries instead of stacking
            // duplicates.
            this.Resources.MergedDictionaries.Clear();
            foreach (string styleLocation in _styles)
            {
                ResourceDictionary resourceDictionary = new ResourceDictionary();

                try
                {
                    // Each entry must be an absolute URI such as the default pack URI; a relative
                    // one fails here.
                    Uri resourceLocater = new Uri(styleLocation, UriKind.Absolute);
                    StreamResourceInfo streamResourceInfo = System.Windows.Application.GetResourceStream(resourceLocater);
                    XamlReader xamlReader = new XamlReader();
                    // The cast requires the XAML root to be a ResourceDictionary.
                    resourceDictionary = (ResourceDictionary)xamlReader.LoadAsync(streamResourceInfo.Stream);
                    this.Resources.MergedDictionaries.Add(resourceDictionary);
                }
                catch (Exception e)
                {
                    string message = "";
                    if (e.Message != null)
                    {
                        message = e.Message;
                    }
                    // Any failure is rethrown as a plain Exception carrying the URI and message,
                    // without the original as inner exception. This exception escapes from the
                    // Loaded handler or the Styles setter.
                    throw new Exception("Cannot add dictionary resource " + styleLocation + " " + message);
                }
            }
        }
        public MapViewModel ViewModel
        {
            set
            {
                this._mapViewModel = (MapViewModel)value;
                this.DataContext = this._mapViewModel;
            }
            get
            {
                return this._mapViewModel;
            }
        }

        public MapUserControlCloseCallBack CloseCallBack
        {
            set
            {
                _closeCallBack = value;
            }
            get
            {
                return _closeCallBack;
            }
        }
        private MapUserControlCloseCallBack _closeCallBack;

        public BitmapFrame Icon
        {
            set
            {
                this._icon = value;
            }
            get
            {
                return this._icon;
            }
        }

        public string Title
        {
            set
            { this._title = value; }
            get { return this._title; }
        }

        public void Show(object parent)
        {
            // Reuses an existing window, so the parent only takes effect when a window is created.
            CreateWindow(parent);
            _window.Show();
        }

        public void Show()
        {
            CreateWindow(null);
            _window.Show();
        }

        private void CreateWindow(object parent)
        {
            if (_window == null)
            {
                _window = new Window();
                _window.Title = _title;
                _window.Content = this;

                // Lets keyboard input reach this modeless WPF window when the host runs a Windows
                // Forms message loop.
                System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_window);

                _window.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
                _window.ShowInTaskbar = false;
                _window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                SetWindowOwner(parent);

                _window.ResizeMode = System.Windows.ResizeMode.NoResize;
                _window.Icon = _icon;
                _window.Closed += new EventHandler(window_Closed);
            }
        }

        private void SetWindowOwner(object parent)
        {
            // Requires a view model, because the map control is read from it to find a Win32 owner
            // when parent yields no WPF window.
            IntPtr handler = new IntPtr();
            Window windowParametter = null;
            UserControl test = _mapViewModel.MapControl as UserControl;
            handler = this.GetWindow(test, parent, true, out windowParametter);
            if (windowParametter != null)
            {
                _window.Owner = windowParametter;
            }
            else
            {
                WindowInteropHelper interopHelper = new WindowInteropHelper(_window);
                // Owns the window by Win32 handle when no WPF owner window was found.
                interopHelper.Owner = handler;
            }
            
        }

        private IntPtr GetWindow(Visual visual,object parent,bool baseWindow,out Window window)
        {
            IntPtr ptr = new IntPtr();
            window = null;

            if (parent != null)
            {
                DependencyObject parentObject = parent as DependencyObject;
                if (parentObject != null)
                {
                    window = Window.GetWindow(parentObject);
                }
            }

            if (window == null)
            {
                HwndSource hwndSource = (HwndSource)PresentationSource.FromVisual(visual);
                if (hwndSource != null)
                {
                    Int32 hwnd = (Int32)hwndSource.Handle;
                    Int32 hwndposi = (Int32)hwndSource.Handle;
                    if (baseWindow)
                    {
                        // Walks up to the top-level window. For example, if the control sits in
                        // handle A whose parent is B, and B's parent is 0, hwndposi ends as B.
                        while (hwnd != 0)
                        {
                            hwndposi = hwnd;
                            hwnd = GetParent(hwnd);
                        }
                    }
                    ptr = new IntPtr(hwndposi);
                }
            }
            
            return ptr;
        }

        public void ShowDialog(object parent)
        {
            CreateWindow(parent); 
            // Blocks until the window is closed, which also triggers window_Closed and drops the
            // window.
            _window.ShowDialog();
        }

        public void ShowDialog()
        {
            CreateWindow(null); 
            _window.ShowDialog();
        }

        /// <summary>
        /// The closed window reference is dropped and the control detached from it, so the next
        /// Show or ShowDialog builds a fresh window.
        /// </summary>
        void window_Closed(object sender, EventArgs e)
        {
            Window closedWindow = sender as Window;
            if (closedWindow != null)
            {
                // A WPF element can have only one logical parent, so without this the next
                // CreateWindow could not set the control as content again.
                closedWindow.Content = null;
            }
            _window = null;
            if (OnWindowClosed != null)
                OnWindowClosed(sender, null);
        }
        public void Hide()
        {
            // Hiding keeps the window, with its original owner, for reuse by the next Show.
            if (_window != null)
            {
                _window.Hide();
            }
            else
            {
                if (CloseCallBack != null)
                {
                    CloseCallBack();
                }
            }
        }
        /// <summary>
        /// Never closes the window, so window_Closed and OnWindowClosed do not run from here.
        /// </summary>
        public void Close()
        {
            Hide();
        }
    }
}

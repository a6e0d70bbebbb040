/*
 * Holds the text and size values that a map status bar binds to, and raises PropertyChanged
 * whenever a setter receives a value different from the stored one, so bound controls refresh.
 * Every setter compares before storing, so assigning an equal value raises nothing. The unit text
 * is filled lazily from a resource the first time it is read. Disposing raises OnViewModelDisposed
 * so listeners can react.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Gis.ArcGisWpf.Properties;
namespace Velroren.Production.Gis.ArcGisWpf
{
    internal class MapControlArcGisWpfViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Raised by Dispose with this as sender and null arguments.
        /// </summary>
        public event EventHandler<EventArgs> OnViewModelDisposed;
        /// <summary>
        /// Left null so the getter can fill in the degree label on first read.
        /// </summary>
        private string _statusBarUnits;
        private string _statusBarCoordinates = "(0,0)";
        private string _statusBarCommand = "";
        private string _statusBarSelection = "";
        private string _statusBarScale = "";
        private double _statusBarOpacity = 1.0;
        private double _statusBarHeight = 16;
        /// <summary>
        /// Property names passed to PropertyChanged; WPF bindings only refresh when the name
        /// matches the bound property's name.
        /// </summary>
        public static string STATUSBARUNITS = "StatusBarUnits";
        public static string STATUSBARCOORDINATES = "StatusBarCoordinates";
        public static string STATUSBARCOMMAND = "StatusBarCommand";
        public static string STATUSBARSELECTION = "StatusBarSelection";
        public static string STATUSBARSCALE = "StatusBarScale";
        public static string STATUSBAROPACITY = "StatusBarOpacity";
        public static string STATUSBARHEIGHT = "StatusBarHeight";
        public string StatusBarUnits
        {
            get
            {
                // Null means never set or set to null, so assigning null is stored and raises a
                // change, and the next read returns the degree label again.
                if (null == _statusBarUnits)
                {
                    _statusBarUnits = Resources.DegreeLabel;
                }
                return _statusBarUnits;
            }
            set
            {
                // String inequality compares text, so assigning an equal string held in a
                // different instance raises no notification.
                if (value != _statusBarUnits)
                {
                    _statusBarUnits = value;
                    OnPropertyChanged(STATUSBARUNITS);
                }
            }
        }
        public string StatusBarCoordinates
        {
            get { return _statusBarCoordinates; }
            set
            {
                if (value != _statusBarCoordinates)
                {
                    _statusBarCoordinates = value;
                    OnPropertyChanged(STATUSBARCOORDINATES);
                }
            }
        }
        public string StatusBarCommand
        {
            get { return _statusBarCommand; }
            set
            {
                if (value != _statusBarCommand)
                {
                    _statusBarCommand = value;
                    OnPropertyChanged(STATUSBARCOMMAND);
                }
            }
        }
        public string StatusBarSelection
        {
            get { return _statusBarSelection; }
            set
            {
                if (value != _statusBarSelection)
                {
                    _statusBarSelection = value;
                    OnPropertyChanged(STATUSBARSELECTION);
                }
            }
        }
        public string StatusBarScale
        {
            get { return _statusBarScale; }
            set
            {
                if (value != _statusBarScale)
                {
                    _statusBarScale = value;
                    OnPropertyChanged(STATUSBARSCALE);
                }
            }
        }
        public double StatusBarOpacity
        {
            get { return _statusBarOpacity; }
            set
            {
                // NaN is never equal to itself, so assigning NaN while NaN is stored still raises
                // a change each time.
                if (value != _statusBarOpacity)
                {
                    _statusBarOpacity = value;
                    OnPropertyChanged(STATUSBAROPACITY);
                }
            }
        }
        public double StatusBarHeight
        {
            get { return _statusBarHeight; }
            set
            {
                if (value != _statusBarHeight)
                {
                    _statusBarHeight = value;
                    OnPropertyChanged(STATUSBARHEIGHT);
                }
            }
        }
        /// <summary>
        /// Public so code outside the setters can raise a change notification for any property
        /// name.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }
        private void NotifyPropertyChanged(String propertyName)
        {
            // PropertyChanged is null while nothing has subscribed, and raising it then would
            // throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void Dispose()
        {
            RaiseViewModelDisposed();
        }
        private void RaiseViewModelDisposed()
        {
            // Copying to a local means a handler removed after the null check cannot leave a null
            // delegate to invoke.
            var viewModelDisposedHandler = OnViewModelDisposed;
            if (viewModelDisposedHandler != null)
            {
                // Handlers receive null rather than EventArgs.Empty, so they must not dereference
                // the arguments.
                viewModelDisposedHandler(this, null);
            }
        }
    }
}

/*
 * Holds the state of one context menu entry (label, tooltip, image, cursor, enabled flag and the
 * action it stands for) and reports changes through INotifyPropertyChanged. Each setter compares
 * the old and new value and notifies only on a real change, using the static name constants as
 * property names. Notifications pass through OnPropertyChanged, which hands them to the dispatcher
 * of the constructing thread when they are raised from another thread. The action is not run here:
 * RaiseActionEvent only forwards the given arguments to the ActionEvent subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Velroren.Production.Gis.Data;



namespace Velroren.Production.Gis.Menu
{
    public class ContextMenuItem : IContextMenuItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances and used only for the default name suffix.
        /// </summary>
        private static Random _random = new Random();
        #region Name + Property Names
        /// <summary>
        /// These strings become the PropertyName of change notifications, so each must equal its
        /// property's name for bindings to refresh.
        /// </summary>
        public static string NAME = "Name"; //The name of the variable
        public static string TEXT = "Text";
        public static string TOOLTIP = "ToolTip";
        public static string BITMAP = "Bitmap";
        public static string CURSOR = "Cursor";
        public static string ENABLED = "Enabled";
        public static string ACTIONTYPE = "ActionType";
        public static string ACTIONOBJECT = "ActionObject";
        #endregion

        string _text = "TextMissing";
        string _toolTip;
        string _name = "NoName";
        Bitmap _bitmap;
        bool _enabled = true;
        MenuActionType _actionType;
        object _actionObject;
        bool _tool;
        object _cursor;
        private Dispatcher _dispatcher = null;

        #region custructor
        public ContextMenuItem()
        {
            // CurrentDispatcher returns, or creates, the dispatcher of the calling thread, so
            // later notifications land on the thread that ran this constructor.
            _dispatcher = Dispatcher.CurrentDispatcher;
            // Next(1000) yields 0 to 999, giving names such as "NoName_417"; two items can get the
            // same default name.
            _name = "NoName_" + _random.Next(1000);
        }
        #endregion

        #region IContextMenuItem Members


        public string Name
        {
            get { return _name; }
            set
            {
                bool notify = (_name != value);
                _name = value;
                if (notify) OnPropertyChanged(NAME);
            }
        }
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                bool notify = (_text != value);
                _text = value;
                if (notify) OnPropertyChanged(TEXT);
            }
        }
        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                bool notify = (_toolTip != value);
                _toolTip = value;
                if (notify) OnPropertyChanged(TOOLTIP);
            }
        }
        public Bitmap Bitmap
        {
            get
            {
                return _bitmap;
            }
            set
            {
                // Bitmap here and the object-typed Cursor below compare by reference, so assigning
                // a different but identical image still notifies.
                bool notify = (_bitmap != value);
                _bitmap = value;
                if (notify) OnPropertyChanged(BITMAP);
            }
        }
        public object Cursor
        {
            get
            {
                return _cursor;
            }
            set
            {
                bool notify = (_cursor != value);
                _cursor = value;
                if (notify) OnPropertyChanged(CURSOR);
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                bool notify = (_enabled != value);
                _enabled = value;
                if (notify) OnPropertyChanged(ENABLED);
            }
        }
        public event EventHandler<ContextMenuItemEventArgs> ActionEvent;
        public void RaiseActionEvent(ContextMenuItemEventArgs args)
        {
            RaiseContextMenuEvent(args);
        }

        void RaiseContextMenuEvent(ContextMenuItemEventArgs args)
        {
            EventHandler<ContextMenuItemEventArgs> ev;
            // The delegate is copied first so that removing the last handler between the check and
            // the call cannot leave a null to invoke; handlers run synchronously on the caller's
            // thread.
            ev = this.ActionEvent;
            if (ev != null)
            {
                ev(this, args);
            }

        }
        public MenuActionType ActionType
        {
            get
            {
                return _actionType;
            }
            set
            {
                bool notify = (_actionType != value);
                _actionType = value;
                if (notify) OnPropertyChanged(ACTIONTYPE);
                // Tool is derived here: it is true only for CAPTURECLICK and false for every other
                // type, and it has no setter or notification of its own.
                if (_actionType == MenuActionType.CAPTURECLICK)
                    _tool = true;
                else
                    _tool = false;
            }
        }
        public object ActionObject
        {
            get
            {
                return _actionObject;
            }
            set
            {
                bool notify = (_actionObject != value);
                _actionObject = value;
                if (notify) OnPropertyChanged(ACTIONOBJECT);
            }
        }

        public bool Tool
        {
            get
            {
                return _tool;
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged(string property)
        {
            // The handler list is captured at the time of the change, so a queued notification
            // reaches the subscribers present then.
            PropertyChangedEventHandler inpc = PropertyChanged;
            if (inpc != null)
            {
                // Off-thread changes are queued with BeginInvoke and the setter returns before
                // listeners run; on the owning thread, listeners run before the setter returns.
                if (_dispatcher != null && !_dispatcher.CheckAccess())
                {
                    _dispatcher.BeginInvoke((Action)(() => inpc(this, new PropertyChangedEventArgs(property))));
                    return;
                }
                inpc(this, new PropertyChangedEventArgs(property));
            }
        }

    }
}

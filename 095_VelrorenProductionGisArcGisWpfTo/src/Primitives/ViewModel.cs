using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using System.Diagnostics;
using System.Windows.Media;
using Velroren.Production.Gis.ArcGisWpf.Properties;
using Velroren.Production.Gis.ArcGisWpf.Utilities;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Primitives
{
    /// <summary>
    /// ViewModel base for MVVM
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged, IDataErrorInfo, IDisposable
    {
        /// <summary>
        /// Dispatcher for raising PropertyChanged event
        /// </summary>
        private Dispatcher _Dispatcher;

        /// <summary>
        /// Tracks whether the object has been disposed
        /// </summary>
        bool _isDisposed = false;

        /// <summary>
        /// Holds the PropertyChanged event
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedEvent;
         
        /// <summary>
        /// Holds the DisposeNotificationRequest event
        /// </summary>
        private EventHandler DisposeNotificationRequestEvent;

        /// <summary>
        /// Holds the CommitedNotificationRequest event
        /// </summary>
        private EventHandler CommitedNotificationRequestEvent;

        /// <summary>
        /// Sends notification of changes to a property's value
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { PropertyChangedEvent += value; }
            remove { PropertyChangedEvent -= value; }
        }

        /// <summary>
        /// Sends notification of a dispose request
        /// </summary>
        /// <remarks>
        /// A ViewModel can initiate a dispose by calling the Dispose() method (eg. after a cancel)
        /// or observers (listening to this event) can call Dispose() after they are done with the
        /// instance.
        /// </remarks>
        public event EventHandler DisposeNotificationRequest {
            add { DisposeNotificationRequestEvent += value; }
            remove { DisposeNotificationRequestEvent -= value; }
        }

        /// <summary>
        /// Sends notification a commit request was received
        /// </summary>
        /// <remarks>
        /// Observers should use CommitCommand to raise this
        /// </remarks>
        public event EventHandler CommitedNotificationRequest {
            add { CommitedNotificationRequestEvent += value; }
            remove { CommitedNotificationRequestEvent -= value; }
        }

        /// <summary>
        /// Backs the CommitCommand property
        /// </summary>
        private ICommand _commitCommand;

        /// <summary>
        /// Gets the commit command
        /// </summary>
        /// <remarks>
        /// This command can execute only while the ViewModel validates. When executed and the commit
        /// succeeds, the Committed event will be raised to notify subscribers that a change request was accepted.
        /// </remarks>
        public ICommand CommitCommand {
            get {
                if (_commitCommand == null) {
                    _commitCommand = new RelayCommand(
                        param => this.Commit(),
                        param => this.Validate());
                }
                return _commitCommand;
            }
        }        

        /// <summary>
        /// Gets the caption
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Gets a presentable image for the model
        /// </summary>
        /// <remarks>
        /// It is recommended that you cache the value of this
        /// property like:
        /// ImageSource _Image = null;
        /// return _Image = ( _Image == null ? LoadImage() : _Image );
        /// </remarks>
        public virtual ImageSource Image {
            get {
                return null;
            }
        }

        /// <summary>
        /// Holds the Id value
        /// </summary>
        string _id;

        /// <summary>
        /// Gets a unique identifier for the ViewModel
        /// </summary>
        public virtual string Id {
            get {
                if (string.IsNullOrEmpty(_id)) {
                    this._id = Guid.NewGuid().ToString();
                }
                return _id;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the view model is valid
        /// </summary>
        public bool IsValid {
            get {
                return this.Validate();
            }
        }

        /// <summary>
        /// Gets the current dispatcher for the ViewModel instance
        /// </summary>
        protected Dispatcher CurrentDispatcher {
            get {
                return _Dispatcher;
            }
        }

        /// <summary>
        /// Constructs an instance in the current dispatcher context
        /// </summary>
        public ViewModel() {
            _Dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        protected void OnPropertyChanged(string property) {
            try {
                PropertyChangedEventHandler inpc = this.PropertyChangedEvent;
                if (inpc != null) {
                    if (_Dispatcher != null && !_Dispatcher.CheckAccess())
                        _Dispatcher.BeginInvoke(new Action(() => inpc(this, new PropertyChangedEventArgs(property))));
                    else
                        inpc(this, new PropertyChangedEventArgs(property));
                }
            }
            catch (Exception ex) {
#if DEBUG
                Debug.WriteLine(ex.ToString());
#endif
            }
        }

        /// <summary>
        /// Occurs when a commit is requested
        /// </summary>
        /// <returns>
        /// True, if the request succeeded; otherwise, false
        /// </returns>
        /// <remarks>
        /// A commit is typically requested after validation passes.
        /// </remarks>
        protected virtual bool OnCommit() {
            return true;
        }

        /// <summary>
        /// Occurs when validating the instance
        /// </summary>
        /// <returns></returns>
        protected virtual bool Validate() {
            return true;
        }

        /// <summary>
        /// Occurs when the instance is being disposed
        /// </summary>
        protected virtual void Dispose(bool disposing) {
        }

        /// <summary>
        /// Retrieves the error specific to the specified property
        /// </summary>
        protected virtual string GetPropertyError(string propertyName) {
            return string.Empty;
        }

        /// <summary>
        /// Commits changes provided there is no error
        /// </summary>
        void Commit() {
            if (this.OnCommit()) {
                if (this.CommitedNotificationRequestEvent != null)
                    this.CommitedNotificationRequestEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Releases all resources used by the instance
        /// </summary>
        public void Dispose() {
            if (!this._isDisposed) { 
                //Raises request to be disposed
                if (this.DisposeNotificationRequestEvent != null)
                    this.DisposeNotificationRequestEvent(this, EventArgs.Empty);

                //Free resources
                this.PropertyChangedEvent = null;
                this.Dispose(true);
                _Dispatcher = null;

                //Flag it disposed
                this._isDisposed = true;
            }
        }

        #region => IDataErrorInfo Members <=
        /// <summary>
        /// Gets the specific error for the object
        /// </summary>
        string IDataErrorInfo.Error {
            get { return string.Empty; }
        }

        /// <summary>
        /// Retrieves the error specific to the property
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        string IDataErrorInfo.this[string columnName] {
            get {
                var error = this.GetPropertyError(columnName);
                if (!string.IsNullOrEmpty(error))
                    return error;
                return string.Empty;
            }
        }
        #endregion
    }
}

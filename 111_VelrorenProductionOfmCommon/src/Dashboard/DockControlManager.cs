/*
 * Abstract base that keeps an observable list of WPF controls implementing IDockControl and routes
 * creating, adding, removing, change notifications, saving and initialization from public wrappers
 * to protected Core hooks written by subclasses. The wrappers catch exceptions from the hooks and
 * show them through OfmServices.MessageBoxService error dialogs instead of rethrowing, returning
 * false or null where a result is expected. Controls added through CreateDockControl or
 * AddDockControl get this manager assigned as their DockControlManager. Initialize needs a
 * descriptor with a non-empty name and runs the subclass setup until it first succeeds.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;

namespace Velroren.Production.Ofm.Common.Dashboard
{
    public abstract class DockControlManager : IDisposableObject, INotifyPropertyChanged, IDockControlManager
    {
        /// <summary>
        /// DockControls exposes this same instance, so callers can change it directly; the lookups
        /// below filter it with OfType&lt;IDockControl&gt;.
        /// </summary>
        private readonly ObservableCollection<Control> _dockControls = new ObservableCollection<Control>();

        protected DockControlManager()
        {
        }

        public ObservableCollection<Control> DockControls
        {
            get
            {
                return _dockControls;
            }
        }

        /// <summary>
        /// Matches by ControlId rather than by reference, so a different instance with the same id
        /// counts as contained; null or a control without IDockControl gives false.
        /// </summary>
        public bool Contains(Control dockControl)
        {
            IDockControl control = dockControl as IDockControl;
            if (control == null)
            {
                return false;
            }
            return _dockControls.OfType<IDockControl>().Any(dc => dc.ControlId == control.ControlId);
        }

        /// <summary>
        /// Only subclasses set this value.
        /// </summary>
        public AnalysisType AnalysisType { get; protected set; }

        public bool CanCreateDockControl()
        {
            return CanCreateDockControlCore();
        }

        public Control CreateDockControl()
        {
            try
            {
                // A null result or a control without IDockControl falls through to the error
                // dialog and returns null.
                Control control = CreateDockControlCore();
                IDockControl interactDockControl = control as IDockControl;

                if (interactDockControl != null)
                {
                    // Uses the collection's element equality, not the ControlId match of Contains,
                    // so a control the hook returns a second time is neither added again nor
                    // reassigned, but is still returned.
                    if (!_dockControls.Contains(control))
                    {
                        _dockControls.Add(control);
                        interactDockControl.DockControlManager = this;
                    }

                    return control;
                }
                OfmServices.MessageBoxService.ShowErrorDialog("Failed to creatge a new viewport.", "Create a new viewport");
                return null;
            }
            catch (Exception e)
            {
                OfmServices.MessageBoxService.ShowErrorDialog($"Failed to create a new viewport.\n{e.Message}", "Create a new viewport");
                return null;
            }
        }

        /// <summary>
        /// Returns true whenever the control implements IDockControl, including when it is already
        /// in the list; false means it was rejected.
        /// </summary>
        public bool AddDockControl(Control control)
        {
            IDockControl iDockControl = control as IDockControl;
            if (iDockControl != null)
            {
                if (!_dockControls.Contains(control))
                {
                    _dockControls.Add(control);
                    iDockControl.DockControlManager = this;
                }
                return true;
            }
            return false;
        }

        public bool CanRemoveDockControl(Control dockControl)
        {
            return CanRemoveDockControlCore(dockControl);
        }

        public bool RemoveDockControl(Control dockControl, bool IsDeletionInProgress = false)
        {
            // The id check comes first, so RemoveDockControlCore only sees controls this manager
            // holds by ControlId.
            if (!Contains(dockControl))
            {
                return false;
            }

            try
            {
                // The list changes only after the hook returns true; a false result or an
                // exception leaves it untouched and returns false.
                Boolean result = RemoveDockControlCore(dockControl, IsDeletionInProgress);
                if (result)
                {
                    _dockControls.Remove(dockControl);
                }
                return result;
            }
            catch (Exception e)
            {
                OfmServices.MessageBoxService.ShowErrorDialog($"Failed to deleted the selected viewport.\n{e.Message}", "Delete a viewport");
                return false;
            }
        }

        public void HandleCurrentEntityChanged()
        {
            try
            {
                HandleCurrentEntityChangedCore();
            }
            catch (Exception e)
            {
                OfmServices.MessageBoxService.ShowErrorDialog($"Failed to handle the current entity changed.\n{e.Message}", "Handle change of the current entity");
            }
        }

        public void HandleCurrentFilterChanged()
        {
            try
            {
                // The analysis data cache is cleared before the subclass hook runs, so the hook
                // always works after the clear.
                Velroren.Production.Ofm.Common.OfmServices.AnalysisDataCacheClear();

                HandleCurrentFilterChangedCore();
            }
            catch (Exception e)
            {
                OfmServices.MessageBoxService.ShowErrorDialog($"Failed to handle the current filter changed.\n{e.Message}", "Handle change of the current filter");
            }
        }

        public void HandleCurrentCategoryChanged()
        {
            try
            {
                HandleCurrentCategoryChangedCore();
            }
            catch (Exception e)
            {
                OfmServices.MessageBoxService.ShowErrorDialog($"Failed to handle the current category changed.\n{e.Message}", "Handle change of the current category");
            }
        }

        public void Save()
        {
            try
            {
                SaveCore();
            }
            catch (Exception ex)
            {
                // Save failures are shown with the descriptor's name and are not rethrown.
                Velroren.Production.Ofm.Common.OfmServices.MessageBoxService.ShowErrorDialog($"There is error when closing the dashboard plugin '{Descriptor.Name}'. \n{ex.Message}", "Save dashbard plugin");
            }
        }
        #region Protected methods

        /// <summary>
        /// A function set in CanUseHeaderTitleFunc replaces the default check entirely.
        /// </summary>
        protected bool CanUseHeaderTitle(string headerTitle)
        {
            if (CanUseHeaderTitleFunc != null)
            {
                return CanUseHeaderTitleFunc(headerTitle);
            }

            // use default logic
            List<String> HeadersInUse = _dockControls
                .OfType<IDockControl>()
                .Select(d => d.HeaderTitle)
                .ToList();
            // Rejects null or empty titles and any title already used by a held IDockControl,
            // compared case-sensitively: with "Viewport 1" in use, "Viewport 1" gives false and
            // "viewport 1" gives true.
            return !String.IsNullOrEmpty(headerTitle) && !HeadersInUse.Contains(headerTitle);
        }
        #endregion

        #region Internal properties
        /// <summary>
        /// Lets code in the same assembly supply its own title rule.
        /// </summary>
        internal Func<string, bool> CanUseHeaderTitleFunc { get; set; }
        #endregion

        #region IDockControlManager

        public abstract DockControlManagerDescriptor Descriptor { get; }

        /// <summary>
        /// Subclasses provide both storage and meaning for this property.
        /// </summary>
        public abstract IEnumerable<IDockControlManager> Parent { get; set; }

        #endregion IDockControlManager

        #region Abstract Methods - inherited class needs to implement these methods

        protected abstract bool InitializeCore();

        protected abstract bool CanCreateDockControlCore();

        protected abstract Control CreateDockControlCore();

        protected abstract bool CanRemoveDockControlCore(Control dockControl);

        /// <summary>
        /// RemoveDockControl always passes the flag explicitly, so this default only matters for
        /// direct calls from subclasses.
        /// </summary>
        protected abstract bool RemoveDockControlCore(Control dockControl, bool IsDeletionInProgress = false);

        /// <summary>
        /// These change hooks and SaveCore do nothing unless a subclass overrides them.
        /// </summary>
        protected virtual void HandleCurrentEntityChangedCore()
        { 
        }
        protected virtual void HandleCurrentFilterChangedCore()
        {
        }
        protected virtual void HandleCurrentCategoryChangedCore()
        {
        }
        protected virtual void SaveCore()
        { 
        }
        public abstract event ResizeWindow ResizeWindowHandler;
        #endregion

        /// <summary>
        /// Stays false after a failed attempt or a missing descriptor, so a later call tries again;
        /// once true it stays true.
        /// </summary>
        private bool _init = false;
        public bool Initialize()
        {
            // After one success InitializeCore is never run again.
            if (_init)
            {
                return true;
            }
            try
            {
                if (Descriptor == null || String.IsNullOrEmpty(Descriptor.Name))
                {
                    _init = false;
                }
                else
                {
                    _init = InitializeCore();
                }
            }
            catch (Exception ex)
            {
                // When InitializeCore throws, _init keeps false and the method returns false after
                // the dialog.
                OfmServices.MessageBoxService.ShowErrorDialog(string.Format("Failed to initialize '{0}'. \n{1}.", Descriptor.Name, ex.Message), "Initialize");
            }
            return _init;
        }

        #region IDisposable

        #region Protected members
        /// <summary>
        /// Base does nothing; subclasses override it to release their own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        { }
        #endregion

        #region Public members
        /// <summary>
        /// IDisposable implementation.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // IsDisposed turns true only after Dispose(bool) returns, so an override still sees
            // false while it cleans up.
            IsDisposed = true;
        }
        #endregion Public members

        #endregion IDisposable

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// INotifyPropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged implementation

        #region INotifyPropertyChanged helpers

        /// <summary>
        /// Called when a property is changed.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            // With CallerMemberName, a property setter calling this without an argument raises the
            // event for its own name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool IsDisposed { get; private set; }
        #endregion
    }
}

// Written for this build: the first commit's dashboard (its analysis, view and dock pane generator)
// is built around this view model but no part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Dashboard.ViewModels
{
    /// <summary>
    /// A dashboard: the views (dock controls) of its child analyses, gathered from its dock control
    /// managers (one per kind of analysis) and laid out by its view port. Its saved layout is read
    /// when the view port starts and written when the dashboard is saved (Closed); the managers'
    /// size requests go on to the view port through ResizeWindowHandler.
    /// </summary>
    public class DashboardViewModel : ViewModelBase, IDisposable
    {
        private readonly DashboardAnalysis analysis;
        private bool isForcedFullWindow;

        public DashboardViewModel(DashboardAnalysis analysis, IList<DockControlManager> dockControlManagers)
        {
            this.analysis = analysis;
            DockControlManagers = dockControlManagers;
            DockControls = new System.Collections.ObjectModel.ObservableCollection<Control>(dockControlManagers.SelectMany(x => x.DockControls));
            foreach (var manager in dockControlManagers)
            {
                manager.DockControls.CollectionChanged += ManagerDockControlsChanged;
                manager.ResizeWindowHandler += ManagerResizeWindow;
            }
            AddDockControlCommand = new RelayCommand(x => (x as DockControlManager)?.CreateDockControl(),
                x => (x as DockControlManager)?.CanCreateDockControl() == true);
        }

        /// <summary>A view asks for another size in the view port.</summary>
        public event ResizeWindow ResizeWindowHandler;

        /// <summary>The managers of the kinds of analysis the dashboard can show.</summary>
        public IList<DockControlManager> DockControlManagers { get; }

        /// <summary>The views of the dashboard, in the order they were added.</summary>
        public System.Collections.ObjectModel.ObservableCollection<Control> DockControls { get; }

        /// <summary>Adds a view of the kind of the manager given as parameter.</summary>
        public ICommand AddDockControlCommand { get; }

        /// <summary>The view port's saved arrangement of the views (XML), empty for a new dashboard.</summary>
        public string DashboardLayout
        {
            get { return analysis.DashboardLayout; }
            set { analysis.DashboardLayout = value; }
        }

        /// <summary>New views dock below the others (else beside them).</summary>
        public bool AddDockControlToBottom { get; set; } = true;

        /// <summary>True while a view holds the view port in full screen.</summary>
        public bool IsForcedFullWindow
        {
            get { return isForcedFullWindow; }
            set { Set(ref isForcedFullWindow, value); }
        }

        private void ManagerDockControlsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (Control control in e.OldItems ?? new Control[0])
            {
                DockControls.Remove(control);
            }
            foreach (Control control in e.NewItems ?? new Control[0])
            {
                if (!DockControls.Contains(control))
                {
                    DockControls.Add(control);
                }
            }
        }

        private void ManagerResizeWindow(IDockControl sender, DockControlWindowSize windowSize)
        {
            ResizeWindowHandler?.Invoke(sender, windowSize);
        }

        /// <summary>The view the user works in (the active one, else the selected one).</summary>
        public Control GetActiveDockControl()
        {
            var controls = DockControls.OfType<IDockControl>().ToList();
            return (controls.FirstOrDefault(x => x.IsActive) ?? controls.FirstOrDefault(x => x.IsSelected)) as Control;
        }

        /// <summary>Makes the given view the one the user works in.</summary>
        public void ReplaceCommandViewWithCurrent(Control control)
        {
            foreach (var dockControl in DockControls.OfType<IDockControl>())
            {
                dockControl.IsActive = ReferenceEquals(dockControl, control);
            }
            OnPropertyChanged("ActiveDockControl");
        }

        public void HandleCurrentEntityChanged()
        {
            foreach (var manager in DockControlManagers)
            {
                manager.HandleCurrentEntityChanged();
            }
        }

        public void HandleCurrentFilterChanged()
        {
            foreach (var manager in DockControlManagers)
            {
                manager.HandleCurrentFilterChanged();
            }
        }

        public void HandleCurrentCategoryChanged()
        {
            foreach (var manager in DockControlManagers)
            {
                manager.HandleCurrentCategoryChanged();
            }
        }

        /// <summary>Saves the views and (through the view port, on Closed) their layout.</summary>
        public void Save()
        {
            foreach (var manager in DockControlManagers)
            {
                manager.Save();
            }
            OnPropertyChanged("Closed");
        }

        public void Dispose()
        {
            foreach (var manager in DockControlManagers)
            {
                manager.DockControls.CollectionChanged -= ManagerDockControlsChanged;
                manager.ResizeWindowHandler -= ManagerResizeWindow;
                manager.Dispose();
            }
        }
    }
}

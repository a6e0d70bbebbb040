using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Api = Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Dashboard.Views;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Dashboard
{
    /// <summary>
    /// Each dock control manager in the dashboard is associated with a tree node.
    /// Example: Descriptor for line diagram node and inflow performance node.
    /// the current class is associated with above both the node and implementation for IQraphics/curves will be provided by 
    /// existing AnalysisDockControlManager class.
    /// Example: The dashboard currenlty will handle all the dock window save,load & control related activites.
    /// </summary>
    public class AnalysisDockControlManager : DockControlManager
    {
        #region Fields

        private DashboardAnalysis _dashboardAnalysis;

        // This is how the analysis is presented on the dashboard UI
        private DockControlManagerDescriptor _descriptor;
        
        // There will be one to 'many' relationship between a docking control and an analysis
        // There will be one to one relationship between an annotation control and a annotation analysis
        // Example: Only one line graph is allowed to register, but we can draw more line graphs to 
        // the only one control managed by this manager class.

        private Dictionary<Control, Analysis> _analysisControls = new Dictionary<Control, Analysis>();

        private const string OfmNamespace = "Velroren.Production.Ofm.";
         
        public override IEnumerable<IDockControlManager> Parent 
        { 
            get; 
            set; 
        }
        #region constructor

        public AnalysisDockControlManager(DashboardAnalysis dashboardAnalysis, Api.AnalysisType analysisType)
        {
            if (dashboardAnalysis == null)
                throw new ArgumentNullException("dashboardAnalysis");

            if (string.IsNullOrEmpty(analysisType.Name))
                throw new ArgumentException("The name of the analysisType can not be null");

            if (analysisType.Type == null)
                throw new ArgumentException("The type of the analysisType can not be null");

            _dashboardAnalysis = dashboardAnalysis;

            AnalysisType = analysisType;
        }
        #endregion constructor

        #endregion Fields

        #region Virtual Methods

        /// <summary>
        /// Initializes the dock control manager
        /// Has to be called just after the creation of the dock control manager
        /// This would be called when the dashboard is loading the dashboard, the dashboard analysis
        /// A Analysis DC object will be created for plugin type.
        /// </summary>
        protected override bool InitializeCore()
        {
            var childAnalyses = GetDashboardChildAnalyses();
            if (!childAnalyses.Any())
                return true;

            foreach (var childAnalysis in childAnalyses)
            {
                // Plugin will use the cached child analyses for the dashboard, so the names of the controls will be the same.
                // error checking prevents duplicate dock controls from being added with the same name.

                var dockControl = CreateAnalysisDockControl(childAnalysis);
                // A child analysis whose view cannot be built is deleted from the dashboard rather
                // than left without a window.
                if (dockControl == null)
                {
                    // delete the current dashboard analysis in the query analysis window.
                    _dashboardAnalysis.DeleteDashboardAnalysis(childAnalysis);
                    continue;
                }
                // The mapping must exist before AddDockControl, since removal looks the control up
                // here and skips cleanup for unmapped controls.
                _analysisControls[dockControl] = childAnalysis;

                // this MUST be called after the foregoing line, to make sure the mapping between the dockControl and
                // childAnalysis is set. otherwise, RemoveDockControlCore will not be called when the graph is closed.
                AddDockControl(dockControl);
            }
            return true;
        }

        /// <summary>
        /// This will be called while creating a new analysis.
        /// Will return the dock control manager descriptor, it tells what it will create.
        /// In the current implementation once the plugin is created once, the same analysis will be used.
        /// </summary>
        public override DockControlManagerDescriptor Descriptor
        {
            get
            {
                // Built once on first access and cached; Dispose clears it.
                return _descriptor ?? (_descriptor = new DockControlManagerDescriptor
                {
                    Name = AnalysisType.Name,
                    ToolTip = string.Format("Add '{0}'", AnalysisType.Name),
                    AnalysisType = AnalysisType,
                    GroupName = GetGroupName()
                });
            }
        }

        protected override bool CanCreateDockControlCore()
        {
            // Condition for annotation manager only this logic should be duplicated for other plugin types in future
            if (AnalysisType.Name == "Annotation Manager")
            {
                // Enable the annotation manager, since a line or decline curve is not in the window, if the analysis is not valid.
                return _dashboardAnalysis != null ? _dashboardAnalysis.ChildAnalyses.All(x => !x.GetType().ToString().Contains("LineAnalysis") && !x.GetType().ToString().Contains("DeclineCurvesAnalysis")) : false;
            }
            return true;
        }

        /// <summary>
        /// Creates the dock control. This would be called when a new analyst creates a new dock control.
        /// </summary>
        protected override Control CreateDockControlCore()
        {
            // Create the child analysis, which will be added to the dashboard analysis.
            Analysis childAnalysis = _dashboardAnalysis.CreateDashboardChildAnalysis(AnalysisType);
            
            //if no analysis was created, plugin-manager error occurred, so return
            if (childAnalysis == null)
                return null;
                
            if (AnalysisType.IsStatic)
            {
                // For a static analysis type the dashboard may hand back an analysis that already
                // has a window; that window is selected and returned instead of creating a second
                // one.
                var existingControl = _analysisControls.FirstOrDefault(x => x.Value == childAnalysis).Key;
                if (existingControl != null)
                {
                    _dashboardAnalysis.UpdateSelectedControl(existingControl);
                    return existingControl;
                }
            }

            string analysisName = childAnalysis.Name;
            
            childAnalysis.Name = analysisName;

            var dockControl = CreateAnalysisDockControl(childAnalysis);
            if (dockControl == null)
            {
                // delete the current dashboard analysis in the query analysis window.
                _dashboardAnalysis.DeleteDashboardAnalysis(childAnalysis);
                return null;
            }

            _analysisControls[dockControl] = childAnalysis;
            return dockControl;
        }

        protected override bool CanRemoveDockControlCore(Control dockControl)
        {
            return Contains(dockControl);
        }

        protected override bool RemoveDockControlCore(Control dockControl, bool isDeletionInProgress)
        {
            if (!CanRemoveDockControlCore(dockControl))
                return false;

            // Delete from dashboard analyses
            Analysis childAnalysis;
            if (_analysisControls.TryGetValue(dockControl, out childAnalysis))
            {
                // When a deletion is already in progress the plugin manager is not asked again;
                // otherwise a refused delete keeps the control and its analysis.
                if (!isDeletionInProgress &&
                    !OfmServices.PluginManagerFacade.DeleteChildAnalysis(childAnalysis, _dashboardAnalysis.StringGuid))
                {
                    return false;
                }

                // The mapping is dropped before the dashboard deletion so later notifications no
                // longer reach this analysis.
                _analysisControls.Remove(dockControl);
                _dashboardAnalysis.DeleteDashboardAnalysis(childAnalysis);

                // ResizeWindowHandler event is expected to be raised from the dock control.
                // Event handler is now unsubscribed when the control is being closed
                // Unsubscribe the resize window event handler of the dock control.
                var dockControlExtension = dockControl as IDockControlExtension;
                // Unsubscribing here keeps a closed control from raising resize requests through
                // this manager.
                if (dockControlExtension != null)
                    dockControlExtension.ResizeWindowHandler -= dockControlExtension_ResizeWindowHandler;
            }
            // A control that passes Contains but has no mapped analysis is still reported as
            // removed.
            return true;
        }

        public override event ResizeWindow ResizeWindowHandler;

        /// <summary>
        /// CurrentEntity may have changed.
        /// Tell all the dock controls about it.
        /// </summary>
        protected override void HandleCurrentEntityChangedCore()
        {
            // Notify all the graphs. 'Graph' is a ui term whereas 'dock control' is an implementation detail.
            // We may have more than one type of 'dock control', however the concept of 'graph' still holds.
            // _analysisControls keeps the list of all dock controls that this manager is managing.
            foreach (var childAnalysis in _analysisControls.Values)
            {
                // A failure in one analysis is swallowed so the remaining analyses still receive
                // the change.
                try
                {
                    ((IAnalysisInternals)childAnalysis).HandleCurrentEntityChanged(null);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// CurrentFilter may have changed.
        /// Tell all the dock controls about it.
        /// </summary>
        protected override void HandleCurrentFilterChangedCore()
        {
            foreach (var childAnalysis in _analysisControls.Values)
            {
                try
                {
                    ((IAnalysisInternals)childAnalysis).HandleCurrentFilterChanged(null);
                }
                catch
                {
                }
            }
        }

        protected override void HandleCurrentCategoryChangedCore()
        {
            foreach (var childAnalysis in _analysisControls.Values)
            {
                try
                {
                    ((IAnalysisInternals)childAnalysis).HandleCurrentCategoryChanged(null);
                }
                catch
                {
                }
            }
        }

        protected override void SaveCore()
        {
            foreach (var childAnalysis in _analysisControls.Values)
            {
                try
                {
                    ((IAnalysisInternals)childAnalysis).HandleViewSave();
                }
                catch (Exception exception)
                {
                    // Each failed save is reported separately and the loop continues with the
                    // other analyses.
                    OfmServices.MessageBoxService.ShowErrorDialog(
                        string.Format("Failed to save view {0}.\n{1}", childAnalysis.Name, exception.Message), "Close view port");
                }
            }
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the analyses are disposed so no resize request arrives
            // during teardown.
            foreach (var dc in _analysisControls.Keys.OfType<IDockControlExtension>())
            {
                dc.ResizeWindowHandler -= dockControlExtension_ResizeWindowHandler;
            }

            foreach (var childAnalysis in _analysisControls.Values)
            {
                try
                {
                    childAnalysis.Dispose();
                }
                catch (Exception exception)
                {
                    OfmServices.MessageBoxService.ShowErrorDialog(
                        string.Format("Failed to dispose view {0}.\n{1}", childAnalysis.Name, exception.Message), "Close view port");
                }
            }
            
            _descriptor = null;
            // After this the manager cannot be used again; any later call that touches the map
            // would fail.
            _analysisControls = null;
            Parent = null;
            _descriptor = null;
            _dashboardAnalysis = null;
        }

        #endregion
        #endregion Virtual Methods

        #region Private Methods
        private IList<Analysis> GetDashboardChildAnalyses()
        {
            var matchingChildAnalyses = new List<Analysis>();

            foreach (var childAnalysis in _dashboardAnalysis.ChildAnalyses.OfType<Analysis>())
            {
                // Exact type match only; subclasses of the analysis type are not picked up.
                if (childAnalysis.GetType() == AnalysisType.Type)
                {
                    matchingChildAnalyses.Add(childAnalysis);
                }
            }
            return matchingChildAnalyses;
        }

        //Does not support IDockControlExtension
        private Control WrapAsDockControl(UIElement view, Analysis analysis)
        {
            // Views that are not dock controls are placed inside a generic dock view; this wrapper
            // never forwards resize requests.
            var dockControl = new AnalysisDockControlView
                           {
                               ControlId = analysis.StringGuid,
                               HeaderImage = Descriptor.SmallImage,
                               HeaderTitle = analysis.Name,
                               Content = view
                           };

            //figure out if this tool is allowing for name editing
            //if we are not allowing name editing, do not set callback
            SetHeaderTitleUpdateCallback(analysis, dockControl);

            //sanity check, a view should always be a Control
            var viewAsControl = view as Control;
            if (viewAsControl != null)
                dockControl.DataContext = viewAsControl.DataContext;

            return dockControl;
        }

        private void SetHeaderTitleUpdateCallback(Analysis childAnalysis, IDockHeader header)
        {
            //figure out if this tool is allowing for name editing
            //if we are not allowing name editing, do not set callback
            if (header == null || !header.CanEditHeader)
                return;

            //set CALLBACK
            header.HeaderTitleUpdateCallback = (string changedHeaderTitle) =>
            {
                //check if name has changed
                if (changedHeaderTitle == childAnalysis.Name)
                    return false;

                var control = header as IDockControl;
                if (control == null)
                    return false;

                //get the old name
                var oldHeaderTitle = control.HeaderTitle;

                //UPDATE NODE IN TREE
                if (!UpdateNodeInTheAnalysisTree(childAnalysis, oldHeaderTitle, changedHeaderTitle))
                {
                    //show error message
                    OfmServices.MessageBoxService.ShowErrorDialog("Unable to update name change, check for duplicate name or invalid characters", "Invalid name");
                    // Returning false tells the header the new title was rejected.
                    return false;
                }

                //return success
                return true;
            };
        }

        #region update functions

        private bool UpdateNodeInTheAnalysisTree(Analysis analysis, string oldName, string changedHeaderTitle)
        {
            // The analysis name changes only after the plugin manager accepts the rename, so a
            // failure leaves both names as they were.
            bool updateSuccessful = OfmServices.PluginManagerFacade.RenameChildAnalysis(oldName, changedHeaderTitle, _dashboardAnalysis.StringGuid);
            if (updateSuccessful)
            {
                //update the name of the analysis in reference to the control title
                analysis.Name = changedHeaderTitle;
            }

            return updateSuccessful;
        }

        #endregion update functions

        private string GetGroupName()
        {
            // Types under the OFM namespace are grouped as OFM Charts; any other type, or one with
            // no full name, goes under Plugins.
            if (AnalysisType.Type?.FullName != null && AnalysisType.Type.FullName.StartsWith(OfmNamespace))
                return "OFM Charts";
            return "Plugins";
        }

        private Control CreateAnalysisDockControl(Analysis analysis)
        {
            var view = OfmServices.PluginManagerFacade.CreateChildAnalysisView(analysis);
            if (view == null)
                return null;

            // A view must be both an IDockControl and a Control to be used directly; anything else
            // is wrapped.
            if (view is IDockControl && view is Control)
            {
                var dockControl = (IDockControl) view;
                dockControl.ControlId = analysis.StringGuid;
                dockControl.HeaderTitle = analysis.Name;
                dockControl.HeaderImage = Descriptor.SmallImage;
                
                SetHeaderTitleUpdateCallback(analysis, view as IDockHeader);

                var dockControlExtension = view as IDockControlExtension;
                if (dockControlExtension != null)
                {
                    // Add the resize window event handler for the dock control, so that the dock control can trigger 
                    // the resize of main utility window based on the user-control size.
                    dockControlExtension.ResizeWindowHandler += dockControlExtension_ResizeWindowHandler;
                }

                return dockControl as Control;
            }

            return WrapAsDockControl(view, analysis);
        }

        private void dockControlExtension_ResizeWindowHandler(IDockControl sender, DockControlWindowSize windowSize)
        {
            // With no subscriber the request is dropped.
            if (ResizeWindowHandler != null)
                ResizeWindowHandler(sender, windowSize);
        }

        #endregion Private Methods
    }
}

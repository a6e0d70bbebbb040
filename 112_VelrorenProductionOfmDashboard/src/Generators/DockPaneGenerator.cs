/*
 * Binds a collection of controls to a MultiViewPortControl through an attached property and keeps
 * the docked panes in step with it. When the property is set, the callback first rebuilds the dock
 * scene from the saved layout XML, or starts a blank one. It then matches the panes in that scene
 * to the incoming controls by ControlId and subscribes to the dashboard view model's close, resize
 * and collection-change notifications. Adding a pane goes through one helper that skips duplicate
 * ids, keeps any annotation manager view at the bottom and runs each control's activation hook. On
 * close, the scene is written back to XML.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System;
using Infragistics.Windows.DockManager;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Annotations;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Scene;
using Velroren.Production.Ofm.Common.Dashboard;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Dashboard.ViewModels;

namespace Velroren.Production.Ofm.Dashboard.Generators
{
    public class DockPaneGenerator : DependencyObject
    {
        /// <summary>
        /// The attached property's default is null, and all of the wiring is done in the change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.RegisterAttached("ItemsSource", typeof(IEnumerable<Control>), typeof(DockPaneGenerator), new PropertyMetadata(null, ItemsSourceChangedCallBack));

        #region Dispatcher Methods [ItemsSource]

        public static void SetItemsSource(DependencyObject element, IList<IOfmViewModel> value)
        {
            element.SetValue(ItemsSourceProperty, value);
        }

        public static IList<IOfmViewModel> GetItemsSource(DependencyObject element)
        {
            return (IList<IOfmViewModel>) element.GetValue(ItemsSourceProperty);
        }

        /// <summary>
        /// Acts only when the target is a MultiViewPortControl and the new value raises collection
        /// notifications and is an IList&lt;Control&gt;. Any other target or value is ignored.
        /// </summary>
        private static void ItemsSourceChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiViewPortControl multiViewPortControl = d as MultiViewPortControl;
            INotifyCollectionChanged notifyCollectionChanged = e.NewValue as INotifyCollectionChanged;

            if (null != multiViewPortControl && null != notifyCollectionChanged)
            {
                // The handlers below dereference this without a check, so the control's
                // DataContext must be a DashboardViewModel.
                DashboardViewModel dashboardViewModel = multiViewPortControl.DataContext as DashboardViewModel;
                IList<Control> collection = notifyCollectionChanged as IList<Control>;    
		if (null == collection)
                {
                    return;
                }
		// Only items that implement IDockControl become panes; other controls in the collection
		// are skipped.
		List<IDockControl> dockControls = collection.OfType<IDockControl>().ToList();
               
		InitializeDashboardLayout(dashboardViewModel, multiViewPortControl, dockControls);
              
		// Saving when "Closed" changes stores the current scene as XML in DashboardLayout.
		dashboardViewModel.PropertyChanged += (s, e3) =>
                {
                        if (e3.PropertyName.Equals("Closed"))
                        {
                             SaveDashboardLayout(dashboardViewModel, multiViewPortControl);
                        }
                 };
                 // The sender is the dock control. If it is not docked and the size is not Close,
                 // it is added at the bottom. If it is docked and the size is Close, it is removed
                 // and nothing more happens. Otherwise it is selected and the size is applied. If
                 // it is undocked and the size is Close, the selection becomes null and
                 // ResizeViewPortWindow does nothing.
                 dashboardViewModel.ResizeWindowHandler+=(s, windowSize)=>{
                      IDockControl dockPort = GetDockControl(multiViewPortControl, s.ControlId);
                 if (null == dockPort)
                     {
                 if (DockControlWindowSize.Close != windowSize)
                         {
                             AddDockControl(multiViewPortControl,s, DockPortAddOrientation.Bottom,DockControlStatus.Add);
                             dockPort = s;
                         }
                      }
                      else if (DockControlWindowSize.Close == windowSize)
                      {
                          multiViewPortControl.RemoveDockControl(dockPort);
                          return;
                      }
                      multiViewPortControl.SelectedDockControl = dockPort;
                      ResizeViewPortWindow(multiViewPortControl, windowSize);
                      // Only a Full request marks the dashboard as forced full window; every other
                      // size clears the flag.
                      dashboardViewModel.IsForcedFullWindow = windowSize == DockControlWindowSize.Full ;
                 };
                // Add and Replace look only at the first new or old item. Remove handles every old
                // item. Reset and Move are not handled.
                notifyCollectionChanged.CollectionChanged += (s, e2) =>
                {
                    if (NotifyCollectionChangedAction.Add == e2.Action)
                     {
                         IDockControl dockControl = e2.NewItems[0] as IDockControl;
            
                         if (dockControl != null)
                         {
                             // AddDockControlToBottom chooses between stacking the new pane at
                             // Bottom or placing it at Far.
                             DockPortAddOrientation dockPortAddOrientation = dashboardViewModel.AddDockControlToBottom ? DockPortAddOrientation.Bottom : DockPortAddOrientation.Far;
                             AddDockControl(multiViewPortControl, dockControl, dockPortAddOrientation, DockControlStatus.Add);
                         }
                     }
                     else if (e2.Action == NotifyCollectionChangedAction.Remove)
                       {
                          // Leaves full screen and turns the toggle back on before removing, which
                          // undoes the locked state that a Full resize sets.
                          multiViewPortControl.AllowFullScreenToggle =true;
                          multiViewPortControl.FullScreen =false;
                          foreach (var i in e2.OldItems)
                          {
                                IDockControl dockControl = i as IDockControl;

                                if (null != dockControl)
                              {
                                     // The docked instance is looked up by ControlId, and that
                                     // instance, not the collection's item, is passed to
                                     // RemoveDockControl.
                                     IDockControl dockPort = GetDockControl(multiViewPortControl, dockControl.ControlId);
                                     if (null != dockPort)
                                     {
                                     multiViewPortControl.RemoveDockControl(dockPort);
                                     }
                               }
                           }
                    }
                     else if (e2.Action == NotifyCollectionChangedAction.Replace)
                     {
                        IDockControl dockControlRemove = e2.OldItems[0] as IDockControl;
                         IDockControl dockControlAdd = e2.NewItems[0] as IDockControl;

                         if (dockControlRemove != null)
                         {
                             // The old item is removed before the new one is added, so a
                             // replacement that keeps the same ControlId is not skipped as a
                             // duplicate by AddDockControl.
                             dockControlRemove = GetDockControl(multiViewPortControl, dockControlRemove.ControlId);
                             if (dockControlRemove != null)
                             {
                                 multiViewPortControl.RemoveDockControl(dockControlRemove);
                             }
                          }

                         if (dockControlAdd != null)
                        {
                            DockPortAddOrientation dockPortAddOrientation = dashboardViewModel.AddDockControlToBottom ? DockPortAddOrientation.Bottom : DockPortAddOrientation.Far;
                            AddDockControl(multiViewPortControl, dockControlAdd, dockPortAddOrientation, DockControlStatus.Add);
                        }
                    }
                };

                // Runs after the layout and all handlers are in place.
                multiViewPortControl.ActivateFirstDockPort();
            }
        }

        private static void SaveDashboardLayout(DashboardViewModel dashboardViewModel,
            MultiViewPortControl multiViewPortControl)
        {
             // Leaving full screen and calling UpdateLayout before serializing means the saved
             // scene holds the normal arrangement, not a single maximized pane.
             if (multiViewPortControl.FullScreen)
             {
                 ResizeViewPortWindow(multiViewPortControl, DockControlWindowSize.UnFull);
                 multiViewPortControl.FullScreen = false;
                multiViewPortControl.UpdateLayout();
             }
         
            string layout = multiViewPortControl.Scene.SceneToXml();
            dashboardViewModel.DashboardLayout = layout;
        }



        /// <summary>
        /// Rebuilds the scene from DashboardLayout, or starts an empty scene with a horizontal top
        /// split. Panes from the saved scene whose ControlId matches a supplied control are reused
        /// in place. The rest are removed, and supplied controls with no pane are added at the
        /// bottom. For example, if the saved layout has A, B and C and the items are A, C and D,
        /// then A and C are reused, D is added and B is removed.
        /// </summary>
        private static void InitializeDashboardLayout(DashboardViewModel dashboardViewModel,
            MultiViewPortControl multiViewPortControl, IList<IDockControl> itemsSource)
        {
            if (!string.IsNullOrEmpty(dashboardViewModel.DashboardLayout))
            {
                multiViewPortControl.Scene = DockScene.XmlToScene(dashboardViewModel.DashboardLayout);
            }
            else
            {
                multiViewPortControl.Scene = new DockScene()
                {
                    TopZone = new DockSplitZone(Orientation.Horizontal)
                };
            }

            List <IDockControl> s = new List<IDockControl>(itemsSource);
            IDockControl annotationManage = s.FirstOrDefault(i => (i is AnnotationManagerView));
            AnnotationManagerViewModel annotationManagerViewModel = annotationManage?.DataContext as AnnotationManagerViewModel;
            // A hidden annotation manager is dropped only from this local copy. If the restored
            // scene already holds its pane, that pane is removed along with the other unmatched
            // ones.
            if (annotationManagerViewModel != null && !annotationManagerViewModel.IsVisible)
            {
                s.Remove(annotationManage);
            }
            List<IDockControl> needRemoveControl = new List<IDockControl>();
            foreach (IDockControl dockPort in multiViewPortControl.LocalDockControls)
            {
                var contentPane = dockPort.DockParent as ContentPane;
                IDockControl control = s.FirstOrDefault(c => c.ControlId == dockPort.ControlId);
                // A pane is dropped when no supplied control has its id, or when its parent is not
                // a ContentPane that could take the new content.
                if (null == control || null == contentPane)
                {
                    needRemoveControl.Add(dockPort);
                }
                else {
                    // The new control takes over the restored pane's ContentPane. Messenger
                    // registration moves from the old instance to the new one, so messages reach
                    // the live control.
                    contentPane.Content = control;
                    multiViewPortControl.MessengerService.UnRegister(dockPort);
                    multiViewPortControl.MessengerService.Register(control);
                    control.DockParent = contentPane;
                    PostViewActivated(control as IDockControlExtension, DockControlStatus.InitLayout);
                }
            }
            foreach (IDockControl dockControl in s)
            {
                if (null == GetDockControl(multiViewPortControl, dockControl.ControlId))
                {
                    AddDockControl(multiViewPortControl, dockControl,DockPortAddOrientation.Bottom,DockControlStatus.InitEmptyLayout);
                }
            }
            // Removals wait until the loop over LocalDockControls has finished, so that collection
            // is not changed while it is being enumerated.
            foreach (IDockControl dc in needRemoveControl)
            {
                multiViewPortControl.RemoveDockControl(dc);
            }
        }


        /// <summary>
        /// Returns the first pane with the id, or null if there is none. If ids repeat, the first
        /// one wins.
        /// </summary>
        private static IDockControl GetDockControl(MultiViewPortControl multiViewPortControl, string controlId)
        {
            return multiViewPortControl.LocalDockControls.FirstOrDefault(c => c.ControlId == controlId);
        }

        /// <summary>
        /// Full turns full screen on and locks it by disabling the toggle. Max makes sure the
        /// toggle is on and enters full screen. UnFull acts only when the toggle is off, which is
        /// the state left by Full. In that case it re-enables the toggle and exits, so a Max full
        /// screen is left as it is. Close and any other value change nothing.
        /// </summary>
        private static void ResizeViewPortWindow(MultiViewPortControl multiViewPortControl,
            DockControlWindowSize windowSize)
        {
            switch (windowSize)
            {
                case DockControlWindowSize.Full:
                    multiViewPortControl.FullScreen = true;
                    multiViewPortControl.AllowFullScreenToggle = false;
                    break;
                case DockControlWindowSize.Max:
                    if (!multiViewPortControl.AllowFullScreenToggle)
                    {
                        multiViewPortControl.AllowFullScreenToggle = true;
                    }
                    multiViewPortControl.FullScreen = true;
                    break;
                case DockControlWindowSize.UnFull:
                    if (!multiViewPortControl.AllowFullScreenToggle)
                    {
                        multiViewPortControl.AllowFullScreenToggle = true;
                        multiViewPortControl.FullScreen = false;
                    }
                    break;
            }
        }

       
        /// <summary>
        /// Ids that are already docked are ignored. The annotation manager itself always goes to
        /// Bottom and gets no activation call. For any other control, an existing annotation
        /// manager is taken out and the new pane is added. The manager is then added back at Bottom
        /// so it stays below everything else.
        /// </summary>
        private static void AddDockControl(MultiViewPortControl multiViewPortControl, IDockControl dockControl, DockPortAddOrientation orientation, DockControlStatus status)
        {
            if (null != GetDockControl(multiViewPortControl, dockControl.ControlId))
            {
                return;
            }

            if (dockControl is AnnotationManagerView)
            {
                 multiViewPortControl.AddDockControl(dockControl, DockPortAddOrientation.Bottom);
                return;
            }

            IDockControl annotationManager=multiViewPortControl.LocalDockControls.FirstOrDefault(c => c is AnnotationManagerView);
            if (null != annotationManager)
            {
                multiViewPortControl.RemoveDockControl(annotationManager);
            }
            multiViewPortControl.AddDockControl(dockControl, orientation);
            if (null != annotationManager)
            {
                multiViewPortControl.AddDockControl(annotationManager, DockPortAddOrientation.Bottom);
            }
            PostViewActivated(dockControl as IDockControlExtension, status);
        }


        /// <summary>
        /// Controls that do not implement IDockControlExtension are skipped. An exception from the
        /// hook is shown in an "Activate view" error dialog and does not propagate, so layout loops
        /// carry on with the remaining controls.
        /// </summary>
        private static void PostViewActivated(IDockControlExtension dockControlExtension, DockControlStatus status)
        {
            if (null == dockControlExtension)
            {
                return;
            }
            try
            {
                dockControlExtension.PostViewActivated(status);
            }
            catch (Exception ex)
            {
                MessageBoxService.ShowErrorDialog(ex.Message, "Activate view");
            }
        }
        #endregion

    }
}

/*
 * Connects a native view structure with a managed analysis model and its ribbon. Static functions
 * take a raw CPlugInView pointer and either pass window and print events to base view code or
 * route them to the ribbon found for the analysis type. Each managed object the native side refers
 * to sits in a GC root slot, an int that holds a GCHandle value: Init functions allocate a handle
 * and store it, Get and Set read that handle to fetch or replace its target, and Free releases it
 * and zeroes the slot. OnInitialUpdate fills the property maps, members and ribbon, and only then
 * installs the members-updated handler into a slot that must already be initialized.
 */
namespace Velroren.Production.Ofm.PlugInView
{
    using OFMCalcEngine;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Ofm.Api.PlugIn;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows;
    using System.Windows.Forms;
    using Velroren.Production.Ofm.Linguacode;
    using Control = System.Windows.Forms.Control;

    // View auto updated when Property changed
    internal static unsafe partial class Module1
    {
        internal static unsafe void PropertyChanged(CPlugInView* view, object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name counts as a change to every property, so all members
            // are refreshed and the function returns before the tree map and ribbon steps.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                UpdateMembers(view);
                return;
            }

            // A zero native handle means there is no tree to update, so only the ribbon step below
            // runs.
            if (0 != (*view).m_MyNativeHandle)
            {
                UpdateViewFromModelUsingMyTreeMap((*view).m_MyNativeHandle, sender, e.PropertyName);
            }

            // The ribbon is looked up by the runtime type of the managed analysis read from the
            // model's GC root. The lookup can return null, which the next check skips.
            PlugInViewRibbon ribbon = PlugInViewRibbon.InstanceForViewType(((object)MarshalAnalysis(&(*view).m_ModelHandle->m_pManagedObject)).GetType());
            if (null != ribbon)
            {
                ribbon.ReReadPropertyByName(sender, e.PropertyName);
            }
        }

        internal static unsafe int OnCreate(CPlugInView* view, tagCREATESTRUCTA* cs)
        {
            // The create call goes straight to the base view with no extra setup, and its result
            // is returned unchanged.
            return CView.OnCreate((CView*)view, cs);
        }

        /// <summary>
        /// Nothing is drawn here; what the view shows comes from the child control attached in
        /// InitializeControl.
        /// </summary>
        internal static unsafe void OnDraw(CPlugInView* view, CDC* pDC)
        {
        }

        /// <summary>
        /// The lead and trail strings are ignored, and printing goes through the view target's
        /// file-print handler with null arguments.
        /// </summary>
        internal static unsafe void Print(CPlugInView* view, sbyte* leadString, sbyte* trailString)
        {
            ((COfmViewTarget*)view)->OnFilePrint(null, null);
        }

        internal static unsafe int OnPreparePrinting(CPlugInView* view, CPrintInfo* pInfo)
        {
            // Returns the base DoPreparePrinting result, which is nonzero when printing should go
            // ahead.
            return CView.DoPreparePrinting((CView*)view, pInfo);
        }

        internal static unsafe void OnBeginPrinting(CPlugInView* view, CDC* pDC, CPrintInfo* pInfo)
        {
        }

        internal static unsafe void OnEndPrinting(CPlugInView* view, CDC* pDC, CPrintInfo* pInfo)
        {
        }

        internal static unsafe void OnShowWindow(CPlugInView* view, int bShow, uint nStatus)
        {
            // Default processing runs first so the window gets its normal show handling. Only
            // after that, and only when showing with a control window attached, is the control
            // invalidated with erase and painted at once.
            CWnd.Default((CWnd*)view);
            var hWnd = (*view).m_wndControl.m_hWnd;
            if (hWnd != null && bShow != 0)
            {
                // redraw for better appearance
                InvalidateRect(hWnd, null, 1);
                UpdateWindow((*view).m_wndControl.m_hWnd);
            }
        }

        internal static unsafe void RefreshRibbonElements(CPlugInView* view)
        {
            // Looks up the ribbon for the analysis's runtime type and asks it to refresh all of
            // its elements.
            var analysis = MarshalAnalysis(&(*view).m_ModelHandle->m_pManagedObject);
            PlugInViewRibbon ribbon = PlugInViewRibbon.InstanceForViewType(((object)analysis).GetType());
            ribbon.RefreshElements();
        }

        internal static unsafe void OnInitialUpdate(CPlugInView* view)
        {
            // The base update runs first, then the property map must exist before the member tree
            // map is built from it, and members are filled before the ribbon reads them.
            CView.OnInitialUpdate((CView*)view);

            // Property Map
            InitPropertyMap(view);

            // PropertyMap tree
            InitMemberPropertyMap(view);

            // Update Members
            UpdateMembers(view);

            // RefreshElements in Ribbon
            RefreshRibbonElements(view);

            // Handler DotNet Members Updated
            DotNetMembersUpdatedHandler handler;
            // The as cast yields null when the analysis is not an OfmType, and that null is passed
            // on to SetViewTitle.
            var viewType = (object)MarshalAnalysis(&(*view).m_ModelHandle->m_pManagedObject) as OfmType;

            SetViewTitle(view, viewType);
            // The handler keeps the raw view pointer and the analysis. SetMembersUpdatedHandler
            // only replaces the target of an existing handle, so the model's slot must already
            // hold one from InitMembersUpdatedHandler. m_fMembersUpdated is set only after the
            // handler is in place.
            handler = new DotNetMembersUpdatedHandler((void*)view, MarshalAnalysis(&(*view).m_ModelHandle->m_pManagedObject));

            SetMembersUpdatedHandler(&(*view).m_ModelHandle->m_pMembersUpdatedHandler, handler);
            (*view).m_fMembersUpdated = 1;
        }

        /// <SUMMARY>Makes sure that the control is correctly initialized</SUMMARY>
        ///
        /// <PARAM name="control">Control to initialize</PARAM>
        internal static unsafe void InitializeControl(CPlugInView* view, Control control)
        {
            // Runs once per view: after m_hWndControl is set, later calls do nothing, and a null
            // control is ignored. The 5000 by 5000 size at the origin makes the control cover the
            // view.
            if (null != control && null == (*view).m_hWndControl)
            {
                control.Left = 0;
                control.Top = 0;
                control.Width = 5000;
                // big enough
                control.Height = 5000;
                // big enough
                control.Visible = true;
                // Reading Handle makes WinForms create the control's window if it has none yet.
                // The pointer is then stored and attached to the view's control wrapper.
                var pWnd = control.Handle.ToPointer();
                (*view).m_hWndControl = pWnd;
                (*view).m_wndControl.Attach((HWND__*)pWnd);

                var h = ((CWnd*)view)->m_hWnd;
                // Reparents the control window into the view's own window. SetParent returns the
                // previous parent, which FromHandle wraps and the code then discards.
                CWnd.FromHandle(SetParent((*view).m_wndControl.m_hWnd, h));
            }
        }

        internal static unsafe int OnRibbonControl(CPlugInView* view, uint id)
        {
            // Commands are dispatched by the view's resource ID, so the ribbon logic depends on
            // the plug-in resource rather than on the view instance.
            return PlugInViewRibbon.OnRibbonControl((uint)(*view).m_uResourceID, id);
        }

        internal static unsafe void OnUpdateRibbonControl(CPlugInView* view, CCmdUI* pCmdUI)
        {
            PlugInViewRibbon.OnUpdateRibbonControl((uint)(*view).m_uResourceID, pCmdUI);
        }

        #region Localization for Strings in Plug Ins

        /// <SUMMARY>
        /// Get the localized name of the plug in
        /// This function must be C but can use C++ under the hood.
        /// </SUMMARY>
        internal static unsafe sbyte* GetPlugInName()
        {
            // Returns the localized string pointer unchanged; the aliases and description
            // functions below work the same way.
            return GetLocalizedName();
        }

        /// <SUMMARY>
        /// Get the localized aliases for the plugin
        /// This function must be C but can use C++ under the hood.
        /// </SUMMARY>
        internal static unsafe sbyte* GetPlugInAliases()
        {
            return GetLocalizedAliases();
        }

        /// <SUMMARY>
        /// Get the localized description of the Plugin
        /// This function must be C but can use C++ under the hood.
        /// </SUMMARY>
        internal static unsafe sbyte* GetPlugInDescription()
        {
            return GetLocalizedDescription();
        }

        #endregion Localization for Strings in Plug Ins

        internal static void PlugInViewInitialize()
        {
            // Only the first call while s_isInitialized is false creates the queue and driver;
            // later calls do nothing.
            if (false == s_isInitialized)
            {
                // Setup the task queue used by the API
                var queue = new MessageLoopTaskQueue();
                // The task queue is installed on the plug-in manager before the UI driver.
                CPluginManager.Instance().SetApiTaskQueue(queue);

                // Setup the UI driver used by the API
                IUiDriver driver = new UiDriver();
                CPluginManager.Instance().UiDriver = driver;

                s_isInitialized = true;
            }
        }

        internal static int PlugInViewIsLaunchable(uint uResourceID)
        {
            // Returns 1 or 0 for launchable, and 0 when no attribute is registered for the
            // resource ID. Multiple-instance views need only an open project. Single-instance
            // views also need no open view with that ID; for example, a project that is open plus
            // a view that is already open gives 0. Any other Instances value gives 0.
            OfmAnalysisAttribute attribute = CPluginManager.Instance().GetViewAttributeByID(uResourceID);
            if (null == (object)attribute)
            {
                return 0;
            }

            if (attribute.Instances == AnalysisInstances.Multiple)
            {
                return IsProjectOpened();
            }

            if (attribute.Instances == AnalysisInstances.Single)
            {
                return (IsProjectOpened() != 0 && !IsViewOpen(uResourceID)) ? 1 : 0;
            }

            return 0;
        }

        internal static int PlugInViewOnePerWorkspace(uint uResourceID)
        {
            // Returns 1 only for Single-instance views, and 0 for a missing attribute or any other
            // instance setting.
            OfmAnalysisAttribute attribute = CPluginManager.Instance().GetViewAttributeByID(uResourceID);
            if (null == (object)attribute)
            {
                return 0;
            }

            return attribute.Instances == AnalysisInstances.Single ? 1 : 0;
        }

        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe GcRootMembersUpdatedHandler* SetMembersUpdatedHandler(GcRootMembersUpdatedHandler* root, DotNetMembersUpdatedHandler target)
        {
            // The slot's first int holds the GCHandle value, which is cast back into a handle
            // here.
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            // Assigning Target swaps the referenced object on the existing handle without
            // allocating a new one, and that handle stops keeping the old object alive.
            handle.Target = target;
            return root;
        }

        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe void FreeMembersUpdatedHandler(GcRootMembersUpdatedHandler* root)
        {
            // The handle is freed and the slot then zeroed, so the slot no longer holds the
            // released handle value.
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Free();
            *(int*)root = 0;
        }

        [SecuritySafeCritical]
        internal static unsafe DotNetPropertyChangedHandler GetPropertyChangedHandler(GcRootPropertyChangedHandler* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            // Returns null when the target is null; a target of another type makes the cast throw
            // InvalidCastException.
            return (DotNetPropertyChangedHandler)handle.Target;
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe void FreePropertyChangedHandler(GcRootPropertyChangedHandler* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Free();
            *(int*)root = 0;
        }

        [SpecialName]
        internal static unsafe GcRootPropertyChangedHandler* InitPropertyChangedHandler(GcRootPropertyChangedHandler* root, GcRootPropertyChangedHandler* source)
        {
            // Acts as a copy: a new handle to the same target, so the source slot and this slot
            // can be freed separately.
            GCHandle sourceHandle = (GCHandle)new IntPtr(*(int*)source);
            var h = GCHandle.Alloc(sourceHandle.Target);
            *(int*)root = GCHandle.ToIntPtr(h).ToInt32();
            return root;
        }

        internal static unsafe GcRootPropertyChangedHandler* InitPropertyChangedHandler(GcRootPropertyChangedHandler* root, DotNetPropertyChangedHandler target)
        {
            // Allocates a new normal handle to target and stores its int value in the slot,
            // replacing whatever the slot held.
            var h = GCHandle.Alloc(target);
            *(int*)root = GCHandle.ToIntPtr(h).ToInt32();
            return root;
        }

        [SecuritySafeCritical]
        internal static unsafe Analysis MarshalAnalysis(GcRootAnalysis* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            return (Analysis)handle.Target;
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe void FreeAnalysis(GcRootAnalysis* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Free();
            *(int*)root = 0;
        }

        [SecuritySafeCritical]
        [DebuggerStepThrough]
        internal static unsafe GcRootMembersUpdatedHandler* InitMembersUpdatedHandler(GcRootMembersUpdatedHandler* root)
        {
            // Allocates a handle with a null target so that SetMembersUpdatedHandler can fill it
            // later without allocating.
            var h = GCHandle.Alloc(null);
            *(int*)root = GCHandle.ToIntPtr(h).ToInt32();
            return root;
        }

        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe GcRootAnalysis* SetAnalysis(GcRootAnalysis* root, Analysis target)
        {
            // Replaces the analysis on the slot's existing handle; InitAnalysis must have filled
            // the slot first.
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Target = target;
            return root;
        }

        [SecuritySafeCritical]
        [DebuggerStepThrough]
        internal static unsafe GcRootAnalysis* InitAnalysis(GcRootAnalysis* root)
        {
            // Starts the analysis slot with a null target, ready for SetAnalysis.
            var h = GCHandle.Alloc(null);
            *(int*)root = GCHandle.ToIntPtr(h).ToInt32();
            return root;
        }

        [SecuritySafeCritical]
        internal static unsafe PlugInTypeCommandInfo GetCommandInfo(GcRootCommandInfo* root)
        {
            // GetCommandInfo and GetCommandInfoTarget read the slot in the same way and return the
            // same object.
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            return (PlugInTypeCommandInfo)handle.Target;
        }

        [SecuritySafeCritical]
        internal static unsafe PlugInTypeCommandInfo GetCommandInfoTarget(GcRootCommandInfo* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            return (PlugInTypeCommandInfo)handle.Target;
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe GcRootCommandInfo* SetCommandInfo(GcRootCommandInfo* root, PlugInTypeCommandInfo target)
        {
            // Replaces the target on the slot's existing handle, which InitCommandInfo must have
            // created.
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Target = target;
            return root;
        }

        [SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe void FreeCommandInfo(GcRootCommandInfo* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Free();
            *(int*)root = 0;
        }

        [SpecialName]
        internal static unsafe GcRootCommandInfo* InitCommandInfo(GcRootCommandInfo* root, GcRootCommandInfo* source)
        {
            // Copies a command info slot by allocating a second handle to the source's target.
            GCHandle sourceHandle = (GCHandle)new IntPtr(*(int*)source);
            var h = GCHandle.Alloc(sourceHandle.Target);
            *(int*)root = GCHandle.ToIntPtr(h).ToInt32();
            return root;
        }

        [DebuggerStepThrough]
        [SecuritySafeCritical]
        internal static unsafe GcRootCommandInfo* InitCommandInfo(GcRootCommandInfo* root)
        {
            // Starts the command info slot with a null target, ready for SetCommandInfo.
            var h = GCHandle.Alloc(null);
            *(int*)root = GCHandle.ToIntPtr(h).ToInt32();
            return root;
        }

        [SecuritySafeCritical]
        internal static unsafe PlugInTypePropertyInfo GetPropertyInfo(GcRootPropertyInfo* root)
        {
            // GetPropertyInfo and GetPropertyInfoTarget read the slot in the same way and return
            // the same object.
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            return (PlugInTypePropertyInfo)handle.Target;
        }

        [SecuritySafeCritical]
        internal static unsafe PlugInTypePropertyInfo GetPropertyInfoTarget(GcRootPropertyInfo* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            return (PlugInTypePropertyInfo)handle.Target;
        }

        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe void FreePropertyInfo(GcRootPropertyInfo* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Free();
            *(int*)root = 0;
        }

        [SpecialName]
        internal static unsafe GcRootPropertyInfo* InitPropertyInfo(GcRootPropertyInfo* root, GcRootPropertyInfo* source)
        {
            // Copies a property info slot by allocating a second handle to the source's target.
            GCHandle sourceHandle = (GCHandle)new IntPtr(*(int*)source);
            var h = GCHandle.Alloc(sourceHandle.Target);
            *(int*)root = GCHandle.ToIntPtr(h).ToInt32();
            return root;
        }

        [SecuritySafeCritical]
        internal static unsafe RibbonTab GetRibbonTab(GcRootRibbonTab* root)
        {
            // Returns the ribbon tab held by the slot's handle, cast to RibbonTab.
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            return (RibbonTab)handle.Target;
        }
    }
}

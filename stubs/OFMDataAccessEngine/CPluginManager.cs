// Stand-in for the analysis application's native plug-in manager (OFMCalcEngine.CPluginManager,
// the C++/CLI half of OFMDataAccess, absent): only the members the managed callers use (the
// native link 115, the message-centre status of 013, the plug-in view 116), plus what the host's
// own thunks do at start-up and on workspace open/close (Initialize, OpenWorkspace,
// CloseWorkspace). The engine's workspace tables come from the host through EngineWorkspace.
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

namespace OFMCalcEngine
{
    public partial class CPluginManager
    {
        private static CPluginManager _instance;
        private readonly List<IStatus> _statusStack = new List<IStatus>();
        private IStatus _messageCenterStatus = Status.New();
        private object _apiTaskQueue;

        public static CPluginManager Instance()
        {
            return _instance ?? (_instance = new CPluginManager());
        }

        public COfmApplicationEvents ApplicationEvents { get; } = new COfmApplicationEvents();

        public Workspace CurrentWorkspace { get; set; }

        public IOfmApplication OfmApplication { get; set; }

        public IUiDriver UiDriver { get; set; }

        /// <summary>
        /// The tables of the workspace the engine has open, null when none is.
        /// </summary>
        public EngineWorkspace Tables { get; private set; }

        /// <summary>
        /// Engine start-up: creates the API platform of the native link (115), which registers
        /// itself with the API and with this manager.
        /// </summary>
        public void Initialize()
        {
            var platform = Type.GetType("Velroren.Production.Ofm.Linguacode.Platform, Velroren.Production.Ofm.Linguacode", true);
            Activator.CreateInstance(platform, true);
        }

        public void OpenWorkspace(EngineWorkspace tables)
        {
            ApplicationEvents.raise_WorkspaceOpening(OfmApplication, EventArgs.Empty);
            Tables = tables;
            ApplicationEvents.raise_WorkspaceOpened(OfmApplication, EventArgs.Empty);
        }

        public void CloseWorkspace()
        {
            ApplicationEvents.raise_WorkspaceClosing(OfmApplication, EventArgs.Empty);
            Tables = null;
        }

        public void SetApiTaskQueue(object queue)
        {
            _apiTaskQueue = queue;
        }

        public object GetApiTaskQueue()
        {
            return _apiTaskQueue;
        }

        /// <summary>
        /// The application hands in the status of its message centre (013's OfmStatus) at start-up.
        /// </summary>
        public void RegisterIStatusImpl(IStatus status)
        {
            _messageCenterStatus = status;
        }

        public IStatus GetMessageCenterStatus()
        {
            return _messageCenterStatus;
        }

        /// <summary>
        /// The status the engine reports to now: the latest pushed one, else the message centre's.
        /// </summary>
        public IStatus GetSourcedObject()
        {
            return _statusStack.Count > 0 ? _statusStack[_statusStack.Count - 1] : _messageCenterStatus;
        }

        public void PushStatus(IStatus status)
        {
            _statusStack.Add(status);
        }

        public void PopStatus(IStatus status)
        {
            _statusStack.Remove(status);
        }
    }
}

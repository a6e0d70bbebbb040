using OFMCalcEngine;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Linguacode
{
    /// <summary>
    /// The OFM Application
    /// </summary>
    public class OfmApplication : IOfmApplication
    {
        public OfmApplication()
        {
            // Registers itself with the engine's plug-in manager when constructed; the latest
            // instance built is the one the engine holds.
            CPluginManager.Instance().OfmApplication = this;
        }
		/// <summary>
		/// The UI driver provides various mechanisms to make the system mode interactive
		/// </summary>
		public IUiDriver UiDriver
		{
			get
			{
				// All three properties read the engine's state live on each access instead of
				// caching it.
				return CPluginManager.Instance().UiDriver;
			}
		}

		/// <summary>
		/// The set of event notifications that OFM supports. A plug-in may receive notices that pertain to the application.
		/// </summary>
		public IOfmApplicationEvents ApplicationEvents
		{
			get
			{
				return CPluginManager.Instance().ApplicationEvents;
			}
		}

		/// <summary>
		/// This is the workspace that is loaded and active within the OFM application. Null if no workspace is active.
		/// </summary>
		public Workspace CurrentWorkspace
		{
			// Null between a workspace closing and the next one being opened.
			get
			{
				return CPluginManager.Instance().CurrentWorkspace;
			}
		}
    }
}

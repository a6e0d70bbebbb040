using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface ISyncView
    {
        /// <summary>
        /// SyncChannel is a pointer of sorts and has two meanings at once. 
        /// 
        /// In the VIEW, SyncChannel trumps the SyncUserSettings property on the MultiChartViewModel. rendering a view synced until set to NULL.
        /// 
        /// In the VIEWMODEL, SyncChannel means that the SyncAxis is managed by someone else and conversely, NULL means that the SyncAxis
        /// is mine and no one elses. MultiChartViewModels that want to participate in syncing must have their SyncChannel right on their 
        /// underlying XAXIS implementation. 
        /// 
        /// The one synced chart viewmodel (likely the first) is the source of truth with respect to this information. CurveContainers are directly bound to 
        /// somewhere not causally related, thus updating properties on syncing Multicharts is doable. Especially so once MVVM is introduced. All viewmodels can 
        /// naturally receive PropertyChanged and (not always) can update their SyncAxis interface accordingly.
        /// 
        /// In STACKED, a goal will be to introduce an ancestor class which coordinates these types of updates. In the meantime, the toggling e.g. SyncSwitchChanged on 
        /// a MultiChart propogates to the underlying object. Or in situations where we already have a create property need, we introduce one of type SyncChannel.
        /// 
        /// To determine desired link, a DC needs to reference ChannelRepository.ByNumber(Get<int>(syncChannel))
        /// </summary>
        string SyncChannel { get; }

        /// <summary>
        /// The scale and chart that syncing works on.
        /// </summary>
        AxisScaleViewModel SyncAxisScale { get; }
        XamDataChart SyncChart { get; }

        /// <summary>
        /// Manually fire the underlying (new) Infragistics (SyncAxis or similar)
        /// </summary>
        void SyncDefaultZoom();
        /// <summary>
        /// Call this after a property update so the sync channel carries the change.
        /// </summary>
        void TriggerSyncChannelOnPropertyUpdate();
    }
}

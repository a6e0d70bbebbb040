using System;
using System.Reactive.Disposables;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.GISNetwork.FeatureManagers;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>Shows or hides the map's node and connection labels as the settings' check boxes ask.</summary>
    internal class NodeLabelsManager : INodeLablesManager
    {
        private readonly CompositeDisposable subscriptions = new CompositeDisposable();

        public NodeLabelsManager(ISettingsModel settingsModel, INetworkFeatureManager networkFeatureManager)
        {
            networkFeatureManager.SetNodeLabelVisiblity(settingsModel.IsNodeLabelsChecked);
            networkFeatureManager.SetConnectionLabelVisiblity(settingsModel.IsConnectionLabelsChecked);
            subscriptions.Add(new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(settingsModel,
                (sender, e) => networkFeatureManager.SetNodeLabelVisiblity(e.Data),
                (x, y) => x.IsNodeLabelsCheckedChanged += y, (x, y) => x.IsNodeLabelsCheckedChanged -= y));
            subscriptions.Add(new StandardEventSubscription<ISettingsModel, EventArgs<bool>>(settingsModel,
                (sender, e) => networkFeatureManager.SetConnectionLabelVisiblity(e.Data),
                (x, y) => x.IsConnectionLabelsCheckedChanged += y, (x, y) => x.IsConnectionLabelsCheckedChanged -= y));
        }

        public void Dispose()
        {
            subscriptions.Dispose();
        }
    }
}

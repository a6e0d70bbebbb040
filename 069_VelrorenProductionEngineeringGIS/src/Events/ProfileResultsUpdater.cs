using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Extensions;
using Velroren.Production.Engineering.GISNetwork.Managers;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>
    /// Applies profile results to visual lines.
    /// </summary>
    internal class ProfileResultsUpdater : IProfileResultHandler
    {
        private readonly IPresentationService presentationService;
        private readonly IVisualCheckoutFactory<IConnection> visualCheckoutFactory;
        private readonly ILegendManager legendManager;

        /// <summary>
        /// Initialises a new instance of the ProfileResultsUpdater class.
        /// </summary>
        /// 
        ///  <param name="legendManager">The legend manager to detect current mode.</param>
        public ProfileResultsUpdater(ILegendManager legendManager)
        : this(
            ServiceDirectory.GetService<IPresentationService>(),
            new VisualLineCheckoutFactory(),
            legendManager)
        {
        }

        /// <summary>
        /// Initialises a new instance of the ProfileResultsUpdater class.
        /// </summary>
        /// <param name="presentationService">The presentation service for processing flowline cache.</param>
        /// <param name="visualCheckoutFactory">The factory for creating new visual lines or accessing existing ones.</param>
        /// <param name="legendManager">The legend manager to detect current mode.</param>
        public ProfileResultsUpdater(
            IPresentationService presentationService,
            IVisualCheckoutFactory<IConnection> visualCheckoutFactory,
            ILegendManager legendManager)
        {
            this.visualCheckoutFactory = visualCheckoutFactory;
            this.presentationService = presentationService;
            this.legendManager = legendManager;
        }

        /// <summary>
        /// Execute command that processes projection events.
        /// </summary>
        /// <param name="transaction">The visual transaction in which projection events are executed.</param>
        /// <param name="profiles">The collection of geographic profiles.</param>
        /// <param name="token">Cancellation token to cancel transaction updates.</param>
        public void Execute(IVisualTransaction transaction, IEnumerable<ProfileResultInfo> profiles, CancellationToken token = default)
        {
            token.ThrowAndAbortTransactionIfCancellationRequested(transaction);

            ClearProfileResults(transaction, token);

            foreach (var profile in profiles)
            {
                token.ThrowAndAbortTransactionIfCancellationRequested(transaction);
                var visualConnection = transaction.AddOrCheckout<IConnection>(profile.DurableId, this.visualCheckoutFactory, out bool _);
                visualConnection.Profile = profile.IsProfileResultReverse ?
                    Enumerable.Reverse(profile.Segments).ToImmutableList() :
                    profile.Segments.ToImmutableList();

                visualConnection.ProfileLegend = this.legendManager.LegendId;
            }
        }

        /// <summary>
        /// Clear profile presentation results.
        /// </summary>
        /// <param name="transaction">The visual transaction in which projection events are executed.</param>
        /// <param name="token">Cancellation token to cancel transaction updates.</param>
        public void ClearProfileResults(IVisualTransaction transaction, CancellationToken token = default)
        {
            var flowlineIds = presentationService.GetAllFlowlineDurableIds();
            foreach (var flowlineId in flowlineIds)
            {
                token.ThrowAndAbortTransactionIfCancellationRequested(transaction);
                if (transaction.TryCheckout(flowlineId, this.visualCheckoutFactory, out IConnection visualConnection))
                {
                    visualConnection.Profile = null;
                }
            }
        }
    }
}

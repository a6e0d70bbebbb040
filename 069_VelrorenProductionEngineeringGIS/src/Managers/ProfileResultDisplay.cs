/*
 * Shows flowline profile results as coloured segments on the drawing, with a matching colour
 * legend. Each entry from the observable replaces the held builder, publishes its result variables
 * to the settings model, and then triggers a redraw. A change of the selected gradient variable or
 * unit triggers the same redraw using the builder already held. Each redraw cancels the one still
 * running and does its work on a background task inside one visual transaction, checking the
 * cancellation token between steps. Disposal cancels the last redraw and waits for it before
 * removing the event subscriptions.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.GISNetwork.Events;
using Velroren.Production.Engineering.GISNetwork.Extensions;
using Velroren.Production.Engineering.GISNetwork.FeatureManagers;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.GISNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    internal class ProfileResultDisplay : IProfileResultDisplayManager, IDisposable
    {
        /// <summary>
        /// Kept separately from the other subscriptions so that it can be suspended while the
        /// settings model's variable list is refreshed from a new entry.
        /// </summary>
        private readonly ISubscription resultVariableSubscription;
        private readonly INetworkFeatureManager networkFeatureManager;
        private readonly IPresentationService presentationService;
        private readonly IProfileResultHandler profileResultHandler;
        private readonly ISettingsModel settingsModel;
        private readonly IVisualDictionary visualDictionary;
        private readonly ILegendManager legendManager;
        /// <summary>
        /// Belongs to the most recent redraw; each new redraw cancels it and replaces it, and
        /// Dispose cancels it once more.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private readonly CompositeDisposable disposables = new CompositeDisposable();
        private bool disposed;
        /// <summary>
        /// Null when no entry has arrived yet or the last entry was null; in that case a redraw
        /// clears the profile results rather than drawing them.
        /// </summary>
        private FlowlineProfileBuilder profileBuilder;
        private string selectedUnit;
        private ResultVariableViewModel selectedVariable;
        /// <summary>
        /// This is the continuation task, not the drawing task, so Dispose waits on it to know that
        /// the last redraw has finished.
        /// </summary>
        private Task updateTask;

        public ProfileResultDisplay(IObservable<ProfileResultEntry> data, ISettingsModel settingsModel, IProfileResultHandler profileResultHandler, ILegendManager legendManager, IVisualDictionary visualDictionary, INetworkFeatureManager networkFeatureManager)
            : this(data, settingsModel, profileResultHandler, legendManager, visualDictionary, networkFeatureManager, ServiceDirectory.GetService<IPresentationService>())
        {
        }

        public ProfileResultDisplay(IObservable<ProfileResultEntry> data, ISettingsModel settingsModel, IProfileResultHandler profileResultHandler, ILegendManager legendManager, IVisualDictionary visualDictionary, INetworkFeatureManager networkFeatureManager, IPresentationService presentationService)
        {
            this.presentationService = presentationService;
            this.settingsModel = settingsModel;
            this.profileResultHandler = profileResultHandler;
            this.legendManager = legendManager;
            this.visualDictionary = visualDictionary;
            this.networkFeatureManager = networkFeatureManager;
            this.selectedVariable = settingsModel.SelectedResultVariable;
            this.selectedUnit = settingsModel.SelectedResultVariableUnit;
            // Is called when the user picks another gradient variable or unit; the handler stores
            // the new choice and redraws.
            this.resultVariableSubscription = new StandardEventSubscription<ISettingsModel, ResultVariableEventArgs>(settingsModel, this.OnGradientResultVariableChanged, (x, y) => x.GradientResultVariableChanged += y, (x, y) => x.GradientResultVariableChanged -= y, false);
            // Each value pushed by the observable goes to OnProfileResultReceived, and disposing
            // the composite ends this subscription.
            this.disposables.Add(data.Subscribe(this.OnProfileResultReceived));
            this.disposables.Add(this.resultVariableSubscription);
            this.disposables.Add(new StandardEventSubscription<ISettingsModel, Common.Events.EventArgs<bool>>(settingsModel, this.OnIsResultGradientCheckedChanged, (x, y) => x.IsResultGradientCheckedChanged += y, (x, y) => x.IsResultGradientCheckedChanged -= y, false));
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;
            if (disposing)
            {
                if (this.cancellationTokenSource != null)
                {
                    this.cancellationTokenSource.Cancel();
                    this.cancellationTokenSource.Dispose();
                }

                if (this.updateTask != null)
                {
                    // The continuation is cancelled whenever its token was cancelled, so Wait
                    // throws an AggregateException of cancellations. The filter below swallows
                    // only that case; any other fault is rethrown from Dispose.
                    try
                    {
                        this.updateTask.Wait();
                    }
                    catch (AggregateException ex) when (ex.InnerExceptions.All(x => x is OperationCanceledException))
                    {
                    }
                }

                this.disposables.Dispose();
            }
        }

        /// <summary>
        /// Toggling gradient display re-reads the settings for the legend and the connection
        /// features. It does not redraw the profile segments.
        /// </summary>
        private void OnIsResultGradientCheckedChanged(object sender, EventArgs e)
        {
            this.networkFeatureManager.UpdateColorLegendFeature(this.settingsModel);
            this.networkFeatureManager.UpdateConnectionFeature(this.settingsModel);
        }

        private void OnProfileResultReceived(ProfileResultEntry entry)
        {
            this.profileBuilder = entry == null ? null : new FlowlineProfileBuilder(entry);
            // While suspended, the change of variables raised by UpdateResultVariables does not
            // reach OnGradientResultVariableChanged. A redraw would otherwise run before the
            // explicit one below.
            using (this.resultVariableSubscription.Suspend())
            {
                // A null entry publishes an empty list of variables, so the settings model offers
                // no choices.
                this.settingsModel.UpdateResultVariables(this.profileBuilder == null ? new ResultVariableInfo[0] : this.profileBuilder.ResultVariables);
            }

            this.UpdateProfileResults(this.profileBuilder);
        }

        private void OnGradientResultVariableChanged(object sender, ResultVariableEventArgs e)
        {
            this.selectedVariable = e.ResultVariableInfo;
            this.selectedUnit = e.SelectedUnit;
            this.UpdateProfileResults(this.profileBuilder);
        }

        /// <summary>
        /// The colour legend feature is shown only when gradient display is on and the builder has
        /// at least one result variable. Drawing then needs a selected variable, plus a unit
        /// whenever that variable defines units.
        /// </summary>
        private void UpdateProfileResults(FlowlineProfileBuilder builder)
        {
            var data = builder;
            if (this.settingsModel.IsResultGradientChecked && data != null && data.ResultVariables.Any())
            {
                this.networkFeatureManager.UpdateColorLegendFeature(true);
            }
            else
            {
                this.networkFeatureManager.UpdateColorLegendFeature(false);
            }

            // Copied into locals so that the background task works with the choice made at the
            // time of this call, even if the fields change while it runs.
            var selectedVariable = this.selectedVariable;
            var selectedUnit = this.selectedUnit;
            if (selectedVariable == null)
            {
                return;
            }

            // Example: a variable with units but no selected unit returns here and leaves the old
            // drawing in place. A variable with no units draws with a null unit.
            if (selectedUnit == null && selectedVariable.Units.Any())
            {
                return;
            }

            // Cancelling makes the earlier task abort its own transaction at its next token check.
            // That task holds its own copy of the token.
            if (this.cancellationTokenSource != null && this.updateTask != null)
            {
                this.cancellationTokenSource.Cancel();
                this.cancellationTokenSource.Dispose();
            }

            this.cancellationTokenSource = new CancellationTokenSource();
            CancellationToken token = this.cancellationTokenSource.Token;
            this.updateTask = new TaskFactory().StartNew(() =>
            {
                using (IVisualTransaction transaction = this.visualDictionary.CreateVisualTransaction())
                {
                    // The token is checked before the slow segment query, after it, and again
                    // before the transaction ends, so a superseded redraw aborts its transaction
                    // rather than commit partial visuals.
                    token.ThrowAndAbortTransactionIfCancellationRequested(transaction);
                    if (data != null)
                    {
                        var flowlineDurableIds = this.presentationService.GetAllFlowlineDurableIds();
                        // Returns the segment results together with the minimum and maximum value
                        // across them, and the legend scale is set from that range.
                        var colorMinMax = data.GetFlowlineProfileSegments(flowlineDurableIds, selectedVariable.VariableResourceKey, selectedUnit, ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot.DataSource.Id);
                        token.ThrowAndAbortTransactionIfCancellationRequested(transaction);
                        this.legendManager.UpdateLegend(transaction, selectedVariable.DisplayName, selectedUnit, colorMinMax.Min, colorMinMax.Max);
                        this.profileResultHandler.Execute(transaction, colorMinMax.SegmentResults, token);
                    }
                    else
                    {
                        this.profileResultHandler.ClearProfileResults(transaction, token);
                        // NaN limits together with an empty name and unit reset the legend when
                        // there is no profile to show.
                        this.legendManager.UpdateLegend(transaction, string.Empty, string.Empty, double.NaN, double.NaN);
                    }

                    token.ThrowAndAbortTransactionIfCancellationRequested(transaction);
                }
            }, token, TaskCreationOptions.None, TaskScheduler.Default).ContinueWith(task =>
            {
                // LazyCancellation keeps this continuation from being cancelled before the drawing
                // task ends, so updateTask finishes only after the drawing work. It then ends as
                // cancelled if the token was cancelled.
                token.ThrowIfCancellationRequested();
            }, token, TaskContinuationOptions.LazyCancellation, TaskScheduler.Current);
        }
    }
}

/*
 * Puts a network whose equipment has no geographic position onto the map, either right after
 * creation or when a relocation is requested. A background check started in the constructor finds
 * unplaced equipment and marshals a modeless locate dialog onto the dispatcher, whose callback
 * does the placement. A relocate request places the network directly if it is still unplaced;
 * otherwise it asks for confirmation and then moves it. Both placements fit the network into the
 * visible view shrunk by a margin.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.GISNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    internal class RelocateNetworkManager : IRelocateNetworkManager, IDisposable
    {
        private readonly ICanvas canvas;
        #region Fields

        /// <summary>
        /// Runs CheckInitialLocation on a thread-pool thread, so any UI work from it must go
        /// through the dispatcher.
        /// </summary>
        private readonly Task initialLocateTask;
        private readonly IPresentationService presentationService;
        private readonly IViewService viewService;
        private readonly IDispatcher dispatcher;
        private readonly Network network;
        private bool disposed;
        private readonly CompositeDisposable disposables = new CompositeDisposable();

        #endregion

        public RelocateNetworkManager(IPresentationService presentationService, Network network, ISettingsModel settingsModel, ICanvas canvas, IViewService viewService, IDispatcher dispatcher)
        {
            this.network = network;
            this.presentationService = presentationService;
            this.viewService = viewService;
            this.dispatcher = dispatcher;
            this.canvas = canvas;
            this.disposables.Add(new StandardEventSubscription<ISettingsModel, EventArgs>(settingsModel, this.OnRelocateNetworkRequested, (x, y) => x.RelocateNetworkEvent += y, (x, y) => x.RelocateNetworkEvent -= y, false));
            this.initialLocateTask = Task.Factory.StartNew(this.CheckInitialLocation);
        }

        #region Properties

        /// <summary>
        /// Reports true when the background check has finished in any state, including a fault.
        /// </summary>
        internal bool IsLocateTaskCompleted
        {
            get
            {
                return this.initialLocateTask == null || this.initialLocateTask.IsCompleted;
            }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Is passed to the locate dialog as its callback. It checks the equipment again and places
        /// the network only if it is still unplaced.
        /// </summary>
        public void InitialLocateIfRequired()
        {
            if (!this.RequiresLocating(this.network))
            {
                return;
            }

            this.LocateNetwork();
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
                // Closing the locate dialog on disposal stops its callback from running against a
                // disposed manager.
                this.CloseLocateDialog();
                this.disposables.Dispose();
            }
        }

        private void CloseLocateDialog()
        {
            this.viewService.CloseDialog<LocateNetworkView>();
        }

        /// <summary>
        /// Requires the canvas to be an IViewControl, or the cast throws. Each side is moved inward
        /// by 10% of the view's extent. Example: a view with X from 0 to 1000 gives minX 100 and
        /// maxX 900.
        /// </summary>
        private void GetInnerViewBounds(out double minX, out double minY, out double maxX, out double maxY)
        {
            IBounds<Coordinates2D<ModelCT>> viewBounds = ((IViewControl)this.canvas).GetViewBounds();
            var offsetX = (viewBounds.Max.X - viewBounds.Min.X) * 0.1;
            var offsetY = (viewBounds.Max.Y - viewBounds.Min.Y) * 0.1;
            minX = viewBounds.Min.X + offsetX;
            minY = viewBounds.Min.Y + offsetY;
            maxX = viewBounds.Max.X - offsetX;
            maxY = viewBounds.Max.Y - offsetY;
        }

        private void LocateNetwork()
        {
            double minX;
            double minY;
            double maxX;
            double maxY;
            this.GetInnerViewBounds(out minX, out minY, out maxX, out maxY);
            // Maps the network's logical layout onto the inner rectangle, then closes the locate
            // dialog because placement is done.
            this.presentationService.LogicalToGeographic(this.network, minX, minY, maxX, maxY);
            this.CloseLocateDialog();
        }

        private bool RequiresLocating(Network network)
        {
            // Built-in well head templates are left out, so a network that holds only templates
            // needs no locating.
            var wellHeadTemplateObjects = FacadeAccessor.GetAll<WellHead>(network.Model.DataSource).Where(o => o.IsBuiltinTemplate);
            var list = network.Equipment.Except(wellHeadTemplateObjects).ToList();
            if (!list.Any<Equipment>())
            {
                return false;
            }

            Point leftBottom;
            Point topRight;
            this.presentationService.GetGeographicNonClusterExtent(list.Select(x => x.DurableId), out leftBottom, out topRight);
            // Locating is needed only when neither corner of the geographic extent is valid,
            // meaning none of the listed equipment has a position.
            return !leftBottom.IsValid() && !topRight.IsValid();
        }

        private void RelocateNetwork()
        {
            double minX;
            double minY;
            double maxX;
            double maxY;
            this.GetInnerViewBounds(out minX, out minY, out maxX, out maxY);
            this.presentationService.RelocateNetwork(this.network, minX, minY, maxX, maxY);
            // After the network has been moved, the canvas is switched to iconified display.
            this.canvas.ToggleIconification(true, null);
        }

        private void OnRelocateNetworkRequested(object sender, EventArgs e)
        {
            if (this.RequiresLocating(this.network))
            {
                this.LocateNetwork();
                return;
            }

            // A network that is already placed is moved only after the user confirms the warning.
            // Declining leaves it unchanged.
            if (this.viewService.Warn(Resources.Text25, Resources.Text26))
            {
                this.RelocateNetwork();
            }
        }

        private void CheckInitialLocation()
        {
            if (!this.RequiresLocating(this.network))
            {
                return;
            }

            // Locating is checked on the background thread, but the dialog must be shown on the UI
            // thread. BeginInvoke queues it without waiting.
            this.dispatcher.BeginInvoke(new Action(this.ShowLocateDialog));
        }

        private void ShowLocateDialog()
        {
            // The dialog appears only if the GIS network view is active when the queued call runs;
            // otherwise nothing is shown and no placement happens.
            if (this.viewService.ActiveViewType == typeof(GISNetworkViewModel))
            {
                this.viewService.ShowDialog<LocateNetworkView>(new LocateNetworkViewModel(new LocateNetworkViewModel.AddNetworkCallBack(this.InitialLocateIfRequired)), CommonInterfaces.Enums.DialogMode.ModelessInstance);
            }
        }

        #endregion
    }
}

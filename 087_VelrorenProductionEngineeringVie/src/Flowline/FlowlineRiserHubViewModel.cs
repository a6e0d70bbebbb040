using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views.Flowline
{
    /// <summary>
    /// View model class for the flowline in riser configuration.
    /// </summary>
    public class FlowlineRiserHubViewModel : DomainObjectPropertyBagViewModel<Velroren.Production.Engineering.Model.StandardDomain.Flowline>
    {
        #region Member attributes

        /// <summary>
        /// Only the flowline view uses this; the riser view is built without a tab index.
        /// </summary>
        private int _tabIndex = 0;
        private FlowlineViewModel flowline;
        private RiserViewModel riser;

        #endregion

        /// <summary>
        /// Create a view model for a flowline
        /// </summary>
        public FlowlineRiserHubViewModel(Velroren.Production.Engineering.Model.StandardDomain.Flowline model)
            : base(model)
        {
        }

        /// <summary>
        /// Create a view model for a flowline.
        /// </summary>
        /// <param name="model">Domain object used</param>
        /// <param name="tabIndex">Tab index in the ViewModel.</param>
        public FlowlineRiserHubViewModel(Velroren.Production.Engineering.Model.StandardDomain.Flowline model, int tabIndex)
            : base(model)
        {
            _tabIndex = tabIndex;
        }

        #region Properties

        /// <summary>
        /// Get the associated FlowlineViewModel
        /// </summary>
        public FlowlineViewModel Flowline
        {
#pragma warning disable CA1506
            get
            {
                // Built on first read and cached. Only one of the two child views is ever created
                // for a given ShowAsRiser value; this one stays null for a riser.
                if (flowline == null && this.DataSource != null && !this.DataSource.ShowAsRiser)
                {
                    flowline = new FlowlineViewModel(this.DataSource, _tabIndex);
                }

                // The cache is not cleared if ShowAsRiser changes later, so an already built view
                // keeps being returned.
                return flowline;
            }
#pragma warning restore CA1506
        }

        /// <summary>
        /// Get the associated RiserViewModel
        /// </summary>
        public RiserViewModel Riser
        {
            get
            {
                if (riser == null && this.DataSource != null && this.DataSource.ShowAsRiser)
                {
                    riser = new RiserViewModel(this.DataSource);
                }

                return riser;
            }
        }

        /// <summary>
        /// Get the image associated with the riser or the flowline
        /// </summary>
        public override ImageSource Image
        {
            get
            {
                // Riser is checked first; with ShowAsRiser set this also creates the riser view as
                // a side effect of reading the image.
                if (Riser != null)
                {
                    return Riser.Image;
                }

                if(Flowline != null)
                {
                    return Flowline.Image;
                }

                // Reached only when there is no data source, since one of the two child views
                // always exists otherwise.
                return base.Image;
            }
        }

        #endregion

        #region ViewModel Overrides

        /// <summary>
        /// Dispose the Hub View Model
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only child views that were actually read get created, so either field may still
                // be null here.
                if (flowline != null)
                {
                    flowline.Dispose();
                }

                if (riser != null)
                {
                    riser.Dispose();
                }
            }
            // Child views are disposed before the base so they are released while the shared data
            // source is still held.
            base.Dispose(disposing);
        }

        #endregion
    }
}

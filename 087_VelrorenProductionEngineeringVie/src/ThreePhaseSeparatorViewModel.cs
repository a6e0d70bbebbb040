/*
 * Presents a three-phase separator to the UI and keeps its outlet wiring in line with its product
 * fluid. The constructor records which outlet (top, middle or bottom) the current product fluid
 * maps to, then subscribes to model changes. When ProductFluid changes, SetSeparatorOutletType
 * moves the old mapping into _previousOutletType. If the mapping moved, SwitchOutletConnection
 * shifts a lone connection from the old port to the new one inside a data transaction. A static
 * constructor fills the FluidTypes list once, and all instances share it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views
{
    public class ThreePhaseSeparatorViewModel : DomainObjectPropertyBagViewModel<ThreePhaseSeparator>
    {
        /// <summary>
        /// Outlet implied by the current product fluid; _previousOutletType holds the one before
        /// the last mapping, and SwitchOutletConnection compares the ports of the two.
        /// </summary>
        private SeparatorOutletType _currentOutletType;
        private SeparatorOutletType _previousOutletType;

        #region Constructors
 
        public ThreePhaseSeparatorViewModel(ThreePhaseSeparator model)
            : base(model)
        {
            // The location view model is registered as content, and Dispose also disposes it
            // explicitly.
            LocationViewModel = RegisterContent(new LocationViewModel(model.Location));

            //Set new outlet type variable
            this.SetSeparatorOutletType();

            // The subscription is made after the outlet fields are set, so the first change is
            // compared against the fluid the model had at construction.
            this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed));
        }

        static ThreePhaseSeparatorViewModel()
        {
            GetFluidTypes();
        }
        #endregion

        #region Data Source Event Handling
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Every changed property name is raised again to the view; for ProductFluid the
            // outlets may be rewired before that notification goes out.
            foreach (string propertyName in e.PropertyNames)
            {
                if (propertyName == "ProductFluid")
                {
                    //check if outlet connection type has changed
                    if (SetSeparatorOutletType())
                    {
                        this.SwitchOutletConnection();
                    }
                }
                this.OnPropertyChanged(propertyName);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Maps gas to top, oil to middle and water to bottom, and returns true only when the new
        /// mapping differs from the current one. Each matched case copies the current type into
        /// _previousOutletType even when nothing changed, so after a no-op call both fields are
        /// equal. Any other fluid, or a null DataSource, leaves both fields untouched and returns
        /// false.
        /// </summary>
        private bool SetSeparatorOutletType()
        {
            bool typeChanged = false;

            if (this.DataSource != null)
            {

                switch (this.DataSource.ProductFluid)
                {
                    case SeparatorFluidType.gas:
                        if (this._currentOutletType != SeparatorOutletType.top)
                        {
                            typeChanged = true;
                        }
                        _previousOutletType = _currentOutletType;
                        _currentOutletType = SeparatorOutletType.top;
                        break;
                    case SeparatorFluidType.oil:
                        if (this._currentOutletType != SeparatorOutletType.middle)
                        {
                            typeChanged = true;
                        }
                        _previousOutletType = _currentOutletType;
                        _currentOutletType = SeparatorOutletType.middle;
                        break;
                    case SeparatorFluidType.water:
                        if (this._currentOutletType != SeparatorOutletType.bottom)
                        {
                            typeChanged = true;
                        }
                        _previousOutletType = _currentOutletType;
                        _currentOutletType = SeparatorOutletType.bottom;
                        break;
                }
            }
            return typeChanged;
        }

        /// <summary>
        /// Returns the first connection attached to the port for the given outlet type and passes
        /// that port number out; an unmatched type gives port 0 and null.
        /// </summary>
        private Velroren.Production.Engineering.Model.StandardDomain.Connection GetConnectionMatchingSeparatorOutletType(SeparatorOutletType separatorOutletType, out int separatorOutletPort)
        {
            switch (separatorOutletType)
            {
                case SeparatorOutletType.top:
                    separatorOutletPort = DataSource.TopOutletPort;
                    return this.DataSource.GetConnections(DataSource.TopOutletPort).FirstOrDefault();

                case SeparatorOutletType.middle:
                    separatorOutletPort = DataSource.MiddleOutletPort;
                    return this.DataSource.GetConnections(DataSource.MiddleOutletPort).FirstOrDefault();

                case SeparatorOutletType.bottom:
                    separatorOutletPort = DataSource.BottomOutletPort;
                    return this.DataSource.GetConnections(DataSource.BottomOutletPort).FirstOrDefault();

                default:
                    separatorOutletPort = 0;
                    return null;
            }
        }

        private void SwitchOutletConnection()
        {
            int previousOutletPort;
            int currentOutletPort;
            Connection previousOutputConnection = GetConnectionMatchingSeparatorOutletType(_previousOutletType, out previousOutletPort);
            Connection currentOutputConnection = GetConnectionMatchingSeparatorOutletType(_currentOutletType, out currentOutletPort);

            // Example: the fluid changes from oil to gas, so previous is middle and current is
            // top; a connection on the middle port is moved to the top port while the top port is
            // free. If both ports or neither port are connected, nothing moves.
            if (previousOutputConnection != null && currentOutputConnection == null)
            {
                //If there is a connection on only the previous outlet, we want to reconnect it to the new outlet
                using (var trx = NuDataManager.NewTransaction())
                {
                    // The connection is locked within the transaction before it is reconnected,
                    // and the transaction is committed afterwards.
                    trx.Lock(previousOutputConnection);
                    previousOutputConnection.ReconnectToSeparatorOutlet(this.DataSource, currentOutletPort);
                    trx.Commit();
                }

            }
        }

        /// <summary>
        /// Builds the static list rather than returning it; the static constructor runs it once, so
        /// all instances share one collection in gas, oil, water order.
        /// </summary>
        private static void GetFluidTypes()
        {
            FluidTypes = new ObservableCollection<SeparatorFluidType>();
            FluidTypes.Add(SeparatorFluidType.gas);
            FluidTypes.Add(SeparatorFluidType.oil);
            FluidTypes.Add(SeparatorFluidType.water);
        }
        
        #endregion

        #region Construction and Destruction

        protected override void Dispose(bool disposing)
        {
            // The location view model is released only on explicit disposal, before the base
            // disposal runs.
            if (disposing)
            {
                if (this.LocationViewModel != null)
                {
                    this.LocationViewModel.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Public Properties

 
        /// <summary>
        /// Shared across instances; the private setter is assigned only by the static
        /// initialization.
        /// </summary>
        public static ObservableCollection<SeparatorFluidType> FluidTypes { get; private set; }

        public LocationViewModel LocationViewModel { get; private set; }

        public override ImageSource Image
        {
            get { return ImageKey.ThreePhaseSeparator.ToImageSource(ImageSizes.Size16); }
        }
        #endregion

    }
}

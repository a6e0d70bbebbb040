/*
 * Row object for a grid of coefficient values: each DynamicDictionary stands for one
 * FluidComponent. Its string indexer reads and writes the value against another component by name,
 * through the getter and setter delegates supplied by the caller. Each value is validated against
 * the range -3 to 3. A subscription to the FluidBinaryCoefficient accessor refreshes all bound
 * properties whenever a changed coefficient involves this component, and Dispose removes that
 * subscription.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class DynamicDictionary : ViewModel
    {
        public delegate double GetBICValueDelegate(FluidComponent fluidComponent, string compName);
        public delegate void SetBICValueDelegate(FluidComponent fluidComponent, string componentName, double value);

        private readonly FluidComponent _fluidComponent;
        private readonly GetBICValueDelegate _getBICValue;
        private readonly SetBICValueDelegate _setBICValue;

        private ISubscription _fluidBinaryCoefficientSubscription;

        public DynamicDictionary(FluidComponent fluidComponent, GetBICValueDelegate getBICValue, SetBICValueDelegate setBICValue, string componentName)
        {
            _fluidComponent = fluidComponent;
            _getBICValue = getBICValue;
            _setBICValue = setBICValue;
            IsEnabled = new EnabledProxy(componentName);

            var fbcAccessor = FluidBinaryCoefficientAccessor.GetFacadeAccessor(ServiceDirectory.GetService<IDomainObjectHost>());
            _fluidBinaryCoefficientSubscription = RegisterSubscription(new AccessorChangedSubscription(fbcAccessor, FluidBinaryCoefficientAccessor_Changed, true));
        }

        public override string Title { get { return _fluidComponent?.Name; } }

        public EnabledProxy IsEnabled { get; }

        /// <summary>
        /// The key names the other component. The setter writes through the delegate and then
        /// raises a change notice under that key.
        /// </summary>
        public double this[string key]
        {
            get { return _getBICValue(_fluidComponent, key); }
            set
            {
                _setBICValue(_fluidComponent, key, value);
                OnPropertyChanged(key);
            }
        }

        /// <summary>
        /// The subscription is set to null after unregistering, so a repeated Dispose does not
        /// unregister it twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_fluidBinaryCoefficientSubscription != null)
            {
                UnregisterSubscription(_fluidBinaryCoefficientSubscription);
                _fluidBinaryCoefficientSubscription = null;
            }

            base.Dispose(disposing);
        }

        #region EntityBase

        protected override string GetPropertyError(string propertyName)
        {
            // Strips the first and last character to get the key, so "[C1]" becomes "C1". Names
            // shorter than two characters make Substring throw.
            var fcc = propertyName.Substring(1, propertyName.Length - 2);
            var value = this[fcc];

            // The bounds are inclusive: -3 and 3 pass, while 3.1 returns the range message.
            if (value < -3d || value > 3d)
                return string.Format(Model.StandardDomain.CoreResourceStrings.Validation_ValidRangeFromXtoY,
                    -3, 3, string.Empty);

            return string.Empty;
        }
        #endregion EntityBase

        #region Event Subscriptions

        private void FluidBinaryCoefficientAccessor_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            FluidBinaryCoefficient changedEntity = e.AffectedObject as FluidBinaryCoefficient;
            // Matches this component on either side of the pair, so a change to pair (A, B)
            // refreshes the rows for both A and B.
            if (changedEntity != null &&
                (changedEntity.Component1.Equals(_fluidComponent) || changedEntity.Component2.Equals(_fluidComponent)))
            {
                // A null property name signals that every property changed, so all indexer cells
                // in the row are read again.
                OnPropertyChanged(null);
            }
        }
        #endregion Event Subscriptions
    }
}

/*
 * Exposes a multiplier/adder model to the view. Its boolean multiply flag becomes a two-value
 * function type, and each flow-rate type maps to the property that holds the added amount. Every
 * change the model reports is forwarded as a property-changed notification under the same name,
 * with the subscription suspended while forwarding.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// Self explanatory. View model for the Multiplier/Adder engine object.
    /// </summary>
    public class MultiplierViewModel : DomainObjectPropertyBagViewModel<MultiplierAdder>
    {
        private readonly ISubscription _dataSourceChangedSubscription;

        /// <summary>
        /// Static and built lazily on first read, so all instances share one map.
        /// </summary>
        private static Dictionary<object, string> _propNamesMapCollection;

        #region Constructor

        public MultiplierViewModel(MultiplierAdder model) : base(model)
        {
            _dataSourceChangedSubscription = RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
        }

        #endregion

        #region Public Properties

        public MultiplierFunctionType MultiplierFunctionType
        {
            // true maps to Multiply, false to Add.
            get => (DataSource.UseAsMultiplier ? MultiplierFunctionType.Multiply : MultiplierFunctionType.Add);
            set
            {
                // Skips the write and the notification when the value would not change.
                if (MultiplierFunctionType == value) return;

                // Any value other than Multiply stores false, which reads back as Add.
                SetValue(nameof(MultiplierAdder.UseAsMultiplier), value == MultiplierFunctionType.Multiply);

                OnPropertyChanged(nameof(MultiplierFunctionType));
            }
        }

        public override ImageSource Image
        {
            get { return ImageKey.MultiplierAdder.ToImageSource(); }
        }

        public override Dictionary<object, string> PropNamesMapCollection //NOSONAR 
        {
            get
            {
                if (_propNamesMapCollection == null)
                {
                    // Add All the Property Names Map to collection
                    _propNamesMapCollection = new Dictionary<object, string>();
                    // Example: a GasFlowRate key resolves to the AddedGas property name.
                    _propNamesMapCollection.Add(FlowRateType.GasFlowRate, nameof(MultiplierAdder.AddedGas));
                    _propNamesMapCollection.Add(FlowRateType.MassFlowRate, nameof(MultiplierAdder.AddedMass));
                    _propNamesMapCollection.Add(FlowRateType.LiquidFlowRate, nameof(MultiplierAdder.AddedLiquid));
                }
                return _propNamesMapCollection;
            }
        }

        #endregion

        #region Private Methods

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // The suspension lasts until the using block disposes it, so model changes made by
            // listeners reacting to these notifications do not re-enter this handler.
            using (_dataSourceChangedSubscription.Suspend())
            {
                foreach (var property in e.PropertyNames)
                {
                    OnPropertyChanged(property);
                }
            }
        }

        #endregion
    }
}

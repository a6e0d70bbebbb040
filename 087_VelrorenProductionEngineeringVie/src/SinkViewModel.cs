/*
 * Exposes a Sink domain object to the UI as a property bag and relays its change notifications.
 * The constructor subscribes DataSource_Changed to the sink. When the flow-rate type changes, that
 * handler raises notifications for the type, the SelectedFlowrate wrapper and all three flow-rate
 * values. Any other property name is forwarded unchanged.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views
{
    public class SinkViewModel : DomainObjectPropertyBagViewModel<Sink>
    {
        private readonly ISubscription _dataChangedSubscription;

        public SinkViewModel(Sink model) : base(model)
        {
            _dataChangedSubscription = RegisterSubscription(new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
        }

        public override ImageSource Image => ImageKey.Sink.ToImageSource();

        /// <summary>
        /// The getter returns the enum default when DataSource is a null object. The setter does
        /// nothing in that case, and does nothing when the value is unchanged.
        /// </summary>
        public FlowRateType SelectedFlowrate
        {
            get 
            {
                return DataHelper.IsNullObject(DataSource) ? default(FlowRateType) : DataSource.FlowrateType;
            }
            set
            {
                if (!DataHelper.IsNullObject(DataSource) && value != SelectedFlowrate) 
                {
                    SetValue(nameof(DataSource.FlowrateType), value);
                    OnPropertyChanged(nameof(SelectedFlowrate));
                }
            }
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Re-raising notifications happens with the sink subscription suspended, so changes
            // caused while notifying do not re-enter this handler.
            using (_dataChangedSubscription.Suspend())
            {
                foreach (string prop in e.PropertyNames)
                {
                    // Matches both the model's raw property name and the wrapper name, so either
                    // one refreshes the whole flow-rate group.
                    if (prop == "FlowrateType" || prop == nameof(SelectedFlowrate))
                    {
                        OnPropertyChanged(nameof(Sink.FlowrateType));
                        OnPropertyChanged(nameof(SelectedFlowrate));
                        OnPropertyChanged(nameof(Sink.LiquidFlowRate));
                        OnPropertyChanged(nameof(Sink.MassFlowRate));
                        OnPropertyChanged(nameof(Sink.GasFlowRate));
                        // The raw name was already raised in the group above, so it is not
                        // forwarded a second time.
                        continue;
                    }

                    OnPropertyChanged(prop);
                }
            }
        }
    }
}

/*
 * Wraps a distributed completion model for the view and adds a horizontal well length property on
 * top of the shared IPR view model base.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    public class IPRModelDistributedHorizontalViewModel : IPRModelViewModel<DistributedCompletionModel>
    {
        public IPRModelDistributedHorizontalViewModel(DistributedCompletionModel model, IFluidLinkViewModel link, ISkinViewModel skin = null, bool performCalculation = true)
            : base(model, link, skin, performCalculation)
        {
        }

        public double HorizontalWellLength
        {
            get { return DataSource.GetEffectiveHorizontalWellLength(); }
            // The setter writes the stored HorizontalWellLength inside a transaction on
            // DataSource, while the getter reports the effective length instead.
            set { TransactionHelper.InsideTransaction(DataSource, t => { DataSource.HorizontalWellLength = value; }); }
        }

        protected void AddSupportForEffectiveHorizontalWellLength()
        {
        }
    }
}

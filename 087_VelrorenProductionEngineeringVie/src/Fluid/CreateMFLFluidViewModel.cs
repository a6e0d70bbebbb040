/*
 * Creation dialog for an MFL fluid that reuses MFLFluidFileViewModel's file handling. It passes
 * null to the base and reports as DataSource the fluid it creates, which stays null until OnCommit
 * runs. OnCommit locks the model in a transaction, creates the fluid from the base's FileName,
 * commits, and exposes the result as NewFluid.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class CreateMFLFluidViewModel : MFLFluidFileViewModel, ICreateFluid
    {
        private readonly Model.StandardDomain.Model _model;
        private MFLFluid _newFluid;

        /// <summary>
        /// The base gets null because no fluid exists yet. The model check runs only after the base
        /// constructor has already run.
        /// </summary>
        public CreateMFLFluidViewModel(Model.StandardDomain.Model model) : base(null)
        {
            if (DataHelper.IsNullObject(model))
            {
                throw new System.ArgumentNullException(nameof(model));
            }

            _model = model;
        }

        #region ViewModel

        public Model.StandardDomain.Fluid NewFluid { get { return _newFluid; } }
        public override MFLFluid DataSource { get { return _newFluid; } }

        #endregion ViewModel

        protected override bool OnCommit()
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(new[] { _model });
                _newFluid = _model.CreateMFLFluid(FileName);
                transaction.Commit();
            }

            return true;
        }
    }
}

/*
 * Dialog view model for creating a fluid from a PVT file. ImportFileCommand sets FileName from its
 * command parameter, and each real change of FileName raises a change notice and runs validation
 * again. Validation accepts only a non-blank path to an existing file. OnCommit creates the fluid
 * from that file inside a transaction that locks the model, and exposes it through NewFluid.
 */
using System.IO;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class CreatePVTFluidViewModel : ViewModel, ICreateFluid
    {
        private readonly Model.StandardDomain.Model _model;
        private Model.StandardDomain.Fluid _newFluid;
        /// <summary>
        /// Starts empty, so validation fails until a file is chosen.
        /// </summary>
        private string _fileName = string.Empty;

        public CreatePVTFluidViewModel(Model.StandardDomain.Model model)
        {
            if (DataHelper.IsNullObject(model))
            {
                throw new System.ArgumentNullException(nameof(model));
            }

            _model = model;
            // A null command parameter becomes a null FileName, which OnValidate rejects.
            ImportFileCommand = new RelayCommand((path) => FileName = path?.ToString());
        }

        #region ViewModel

        public override ImageSource Image { get { return ImageKey.FluidFile.ToImageSource(); } }
        public override string Title { get { return string.Format(CoreStrings.NewType, CoreStrings.Fluid.ToLower()); } }

        public Model.StandardDomain.Fluid NewFluid { get { return _newFluid; } }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                // Setting the same value again skips both the change notice and validation.
                if (_fileName != value)
                {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                    OnValidate();
                }
            }
        }

        public string DialogFilter { get { return CoreStrings.PVTFileFilter; } }

        public ICommand ImportFileCommand { get; private set; }


        #endregion ViewModel



        protected override bool OnCommit()
        {
            Model.StandardDomain.Fluid newFluid;
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(new[] { _model });
                newFluid = _model.CreatePVTFluid(FileName);
                transaction.Commit();
            }

            _newFluid = newFluid;
            return true;
        }

        protected override bool OnValidate()
        {
            // The blank check runs first, so null, "" or "   " fail without touching the disk.
            // Only a non-blank path reaches File.Exists.
            return !string.IsNullOrWhiteSpace(FileName) && File.Exists(FileName);
        }
    }
}

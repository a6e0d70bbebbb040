/*
 * Backs the compositional fluid editor. It wraps a CompositionalFluid in a property bag and
 * registers three child view models as content: composition, viscosity (FluidPropertyViewModel)
 * and salt analysis. ContextIndex chooses the section shown first. It starts from the index given
 * by the issue navigator or a restored context, resets to 0 when the owning model's salinity model
 * becomes None, and is written back into a CompositionalFluidModelContext by GetContextStream. A
 * subscription on the fluid's Model refreshes the salinity section's visibility when FluidPackage
 * or SalinityModelType changes.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using System;
using System.Linq;
using System.Windows;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class CompositionalFluidViewModel :
        DomainObjectPropertyBagViewModel<CompositionalFluid>,
        IContextRestorer
    {
        private readonly Model.StandardDomain.Model _model;
        private readonly CompositionalFluid _fluid;
        private int _contextIndex;

        /// <summary>
        /// Opens on the composition section, index 0.
        /// </summary>
        public CompositionalFluidViewModel(CompositionalFluid fluid) : this(fluid, 0)
        { }

        public CompositionalFluidViewModel(CompositionalFluid fluid, int contextIndex) : base(fluid)
        {
            // The owning Model is required because the change subscription and
            // IsSalinityAnalysisVisible both read it. A null-object model throws before any child
            // view model is built.
            if(DataHelper.IsNullObject(fluid.Model))
                throw new ApplicationException("fluid.Model cannot be null.");

            _fluid = fluid;
            _model = fluid.Model;
            _contextIndex = contextIndex;
            CompositionViewModel = RegisterContent(new FluidCompositionViewModel(fluid));
            ViscosityViewModel = RegisterContent(new FluidPropertyViewModel(fluid));
            SaltAnalysisViewModel = RegisterContent(new SaltAnalysisViewModel(fluid));
            RegisterSubscription(new DomainObjectChangedSubscription(_model, Model_Changed, false));
        }

        public override FloatingStatus FloatingStatus { get { return FloatingStatus.None; } }
        public override bool ShouldRetainFocusOnActivate { get { return true; } }

        #region ViewModel

        public override string Title
        {
            get
            {
                // The abbreviated title applies only when the current workspace's default root is
                // an offline SQLite workspace. A null anywhere along that chain falls back to the
                // base title.
                if(ProductionWorkspace.CurrentWorkspace != null
                    && ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot != null
                    && ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot.WorkspaceType == WorkspaceType.OfflineSQLite)
                {
                    return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.CompositionalFluid_ABR;
                }
                return base.Title;
            }
        }

        public override System.Windows.Media.ImageSource Image { get { return ImageKey.FluidCompositional.ToImageSource(); } }
        public FluidCompositionViewModel CompositionViewModel { get; }
        public FluidPropertyViewModel ViscosityViewModel { get; }
        public SaltAnalysisViewModel SaltAnalysisViewModel { get; }
        /// <summary>
        /// Both conditions come from the owning model, not the fluid itself: a salt component must
        /// be available and the fluid package must be DBR_2PHASE.
        /// </summary>
        public bool IsSalinityAnalysisVisible { get { return _model.IsSaltComponentAvailable && _model.FluidPackage == FluidPackageType.DBR_2PHASE; } }
        public int ContextIndex { get { return _contextIndex; } }
        #endregion ViewModel

        #region Model
        private void Model_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Change notices for any other property names are ignored here.
            if (e.PropertyNames.Contains("FluidPackage") ||
                e.PropertyNames.Contains("SalinityModelType"))
            {
                OnPropertyChanged(nameof(IsSalinityAnalysisVisible));
                // Resets the index whatever section was selected, for example from 1 (viscosity)
                // as well as from 2 (salinity), so the view returns to the composition section.
                if(_model.SalinityModelType == SalinityModelType.None)
                {
                    _contextIndex = 0;
                    OnPropertyChanged(nameof(ContextIndex));
                }
            }
        }
        #endregion Model

        /// <summary>
        /// Serializes the current fluid and index into the same context type that the navigator
        /// registers a deserializer for. A restored view therefore reopens on the section last
        /// shown.
        /// </summary>
        public byte[] GetContextStream()
        {
            return Common.StreamSerializer.Serialize(new CompositionalFluidModelContext(_fluid, _contextIndex));
        }
    }
}

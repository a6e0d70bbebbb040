/*
 * Wraps one Zone for display and editing. When the zone is not a null object, the constructor
 * queues it for validation if the workspace root is a network or the zone is the active context,
 * and watches state-service topics. It also creates a FluidSourceViewModel and re-raises the
 * zone's domain property changes as PropertyChanged. IsFluidReadOnly is announced again whenever
 * the fluid-mode-changed or workspace-root-ready topic arrives.
 */
using System;
using System.Windows;

using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Views.Fluid;

namespace Velroren.Production.Engineering.Views
{
    public class ZoneViewModel : DomainObjectPropertyBagViewModel<Zone>
    {
        private Velroren.Production.Engineering.Model.StandardDomain.Model _model = null;

        public ZoneViewModel(Zone dataSource) : base(dataSource)
        {
            if (!DataHelper.IsNullObject(this.DataSource))
            {
                if (validationService != null)
                {
                    // Validation is queued when the default workspace root is a network, whether
                    // or not the zone is the active context.
                    bool addWorkspaceRootValidationService = false;
                    var currentWorkspace = ProductionWorkspace.CurrentWorkspace;
                    if (currentWorkspace != null)
                    {
                        var workspaceRoot = currentWorkspace.DefaultWorkspaceRoot;
                        if (workspaceRoot != null && workspaceRoot.WorkspaceType == WorkspaceType.Network)
                        {
                            addWorkspaceRootValidationService = true;
                        }
                    }

                    // _model is set only on this branch. Without a validation service it stays
                    // null, so FluidSourceViewModel gets a null model and IsFluidReadOnly stays
                    // false.
                    _model = WorkspaceDataRoot.Current != null ? WorkspaceDataRoot.Current.Model : null;

                    var stateService = ServiceDirectory.GetService<IStateService>();
                    // The zone counts as shown when the state service's active context equals the
                    // zone's DurableId.
                    var showValidationService = stateService != null && stateService.ActiveContext != null &&
                                                stateService.ActiveContext == this.DataSource.DurableId;

                    if (addWorkspaceRootValidationService || showValidationService)
                    {
                        // The handle returned by QueueInActiveRootItemList is registered as
                        // content of this view model.
                        this.RegisterContent<IDisposable>(validationService.QueueInActiveRootItemList(this.DataSource as IValidation));
                    }

                    // Only state changes reach StateService_StateChanged, which re-announces
                    // IsFluidReadOnly for two topics.
                    RegisterSubscription(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, this.StateService_StateChanged));
                }
                // The zone is passed as its IFluidSource together with the model that was found,
                // which may be null.
                FluidSourceViewModel = new FluidSourceViewModel(this.DataSource as IFluidSource, _model);
                RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed, false));
            }
        }

        public override System.Windows.Media.ImageSource Image
        {
            get { return ImageKey.Zone.ToImageSource(ImageSizes.Image16); }
        }

        public FluidSourceViewModel FluidSourceViewModel { get; private set; }

        /// <summary>
        /// Fluid editing is locked whenever the model works in multi fluid mode. When _model is
        /// not set, editing is not locked.
        /// </summary>
        public bool IsFluidReadOnly
        {
            get
            {
                if (_model != null && _model.FluidType == FluidMode.MultiFluid)
                    return true;

                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the child view model. Setting it to null
            // afterwards keeps a second dispose from releasing it again.
            if (disposing && FluidSourceViewModel != null)
            {
                FluidSourceViewModel.Dispose();
                FluidSourceViewModel = null;
            }

            base.Dispose(disposing);
        }

        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // Each changed property name from the domain object is raised again, so bindings to
            // matching view-model properties refresh.
            foreach (var item in e.PropertyNames)
            {
                OnPropertyChanged(item);
            }
        }

        private void StateService_StateChanged(ActionEventArgs<string, object, object> args)
        {
            // _model is captured once in the constructor, so these topics only prompt a new read
            // of that model's FluidType.
            if ((args.Key == "topic://FluidModeTypeChanged") || (args.Key == "topic://WorkspaceRootReady"))
            {
                OnPropertyChanged("IsFluidReadOnly");
            }
        }
    }
}

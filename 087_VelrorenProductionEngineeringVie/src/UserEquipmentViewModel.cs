/*
 * Presents a user equipment domain object to the UI. It picks an icon from the equipment type and
 * wraps the location, downhole placement and fluid source in child view models. It also exposes
 * the parameters declared by the plugin entry point the equipment names. Parameter view models are
 * built from copies of the entry point's definitions, filled with the values stored on the
 * equipment; edits flow back through SetParameter, which writes the stored dictionary inside a
 * transaction. Changes made to the equipment elsewhere come back through a change subscription and
 * are re-raised as property notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Views.Fluid;
using Velroren.Production.Simulation;

namespace Velroren.Production.Engineering.Views
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    public class UserEquipmentViewModel : DomainObjectPropertyBagViewModel<UserEquipment>
    {
        /// <summary>
        /// Model of the current workspace, read once at construction; null when no workspace data
        /// root is current.
        /// </summary>
        Model _model;

        public UserEquipmentViewModel(UserEquipment userEquipment)
            : base(userEquipment)
        {
            _model = WorkspaceDataRoot.Current != null ? WorkspaceDataRoot.Current.Model : null;

            LocationViewModel = this.RegisterContent(new LocationViewModel(userEquipment.Location));

            if (this.DataSource != null)
            {
                // Routes changes made to the equipment to DataSource_Changed, which re-raises them
                // for bindings.
                this.RegisterSubscription(new DomainObjectChangedSubscription(this.DataSource, this.DataSource_Changed, false));
            }

            var downholeLocation = userEquipment.Location as DownholeLocation;
            if (downholeLocation != null)
            {
                DownholeLocationViewModel = this.RegisterContent(new DownholeEquipmentLocationViewModel(downholeLocation, userEquipment));
            }

            // The fluid source view needs the parent model, so it stays null for equipment not
            // attached to one.
            if (this.DataSource != null && DataSource.ParentModel != null)
                FluidSourceViewModel = this.RegisterContent(new EquipmentFluidSourceViewModel(userEquipment, DataSource.ParentModel));

        }

        #region General Properties

        public LocationViewModel LocationViewModel { get; private set; }

        public DownholeEquipmentLocationViewModel DownholeLocationViewModel { get; private set; }
        public FluidSourceViewModel FluidSourceViewModel { get; private set; }

        /// <summary>
        /// Looks up the entry point named by UserEquipmentPlugin and UserEquipmentEntryPoint for
        /// IsFluidRequired, HasParameters and Parameters.
        /// </summary>
        private readonly IPluginService pluginService = ServiceDirectory.GetService<IPluginService>(); 
        
        public override ImageSource Image
        {
            get
            {
                if (DataSource.UserEquipmentType == UserEquipmentType.Downhole)
                {
                    return ImageKey.UserDownholeEquipment.ToImageSource(ImageSizes.Size16);
                }
                if (DataSource.UserEquipmentType == UserEquipmentType.Surface)
                {
                    return ImageKey.UserSurfaceEquipment.ToImageSource(ImageSizes.Size16);
                }                
                    // Any type other than Downhole or Surface falls through to the artificial lift
                    // icon.
                    return ImageKey.UserArtificialLiftEquipment.ToImageSource(ImageSizes.Size16);                
            }
        }

        public bool IsFluidRequired
        {
            get
            {
                // Both names must be non-empty before the plugin is asked; if either is missing or
                // no entry point comes back, the answer is false.
                if (!string.IsNullOrEmpty(UserEquipmentPlugin) && !string.IsNullOrEmpty(UserEquipmentEntryPoint))
                {
                    var entryPoint = (UserEquipmentEntryPoint)pluginService.GetEntryPoint(UserEquipmentPlugin, UserEquipmentEntryPoint);

                    if (entryPoint != null)
                        return entryPoint.IsFluidRequired;
                }
                return false;
            }
        }

        public string UserEquipmentEntryPoint
        {
            get { return DataSource.UserEquipmentEntryPoint; }
        }

        public string UserEquipmentPlugin
        {
            // A null source becomes an empty string, so the emptiness checks treat it as no
            // plugin.
            get { return DataSource.UserEquipmentSource ?? string.Empty; }
        }

        public bool HasParameters
        {
            get
            {
                if (!string.IsNullOrEmpty(UserEquipmentPlugin) && !string.IsNullOrEmpty(UserEquipmentEntryPoint))
                {
                    var entryPoint = (UserEquipmentEntryPoint)pluginService.GetEntryPoint(UserEquipmentPlugin, UserEquipmentEntryPoint);

                    if (entryPoint != null)
                        return entryPoint.Parameters.Count > 0;
                }
                return false;
            }
        }

        /// <summary>
        /// Rebuilt on every read: each get creates and registers new parameter view models and
        /// hooks SetParameter to each of them.
        /// </summary>
        public List<ParameterViewModel> Parameters
        {
            get
            {
                var viewCollection = new List<ParameterViewModel>();

                var propertyBagParameters = DataSource.Parameters;

                var modifiedEquipment = new Dictionary<string, Parameter>();

                var entryPoint = (UserEquipmentEntryPoint)pluginService.GetEntryPoint(UserEquipmentPlugin, UserEquipmentEntryPoint);
                // Without an entry point, declared parameters or a stored dictionary, the list
                // stays empty and the stored parameters are left untouched.
                if (entryPoint != null && entryPoint.Parameters != null && propertyBagParameters != null)
                {
                    
                    foreach (var parameter in entryPoint.Parameters)
                    {
                        // Only option and range parameters are shown and kept; other kinds are
                        // skipped and so drop out of the rebuilt set.
                        if (parameter is OptionParameter)
                        {
                            // The stored value is set on a clone rather than on the entry point's
                            // own definition.
                            var cloned = (OptionParameter)parameter.Clone();

                            if (propertyBagParameters.ContainsKey(cloned.Name))
                            {
                                cloned.Value = propertyBagParameters[cloned.Name].Value;
                            }

                            var optionParameterViewModel =
                                this.RegisterContent(new OptionParameterViewModel(cloned));
                            optionParameterViewModel.PropertyChanged +=  SetParameter;
                            
                            viewCollection.Add(optionParameterViewModel);
                            // Add throws on a repeated name, so the entry point's parameter names
                            // must be unique.
                            modifiedEquipment.Add(cloned.Name, cloned);
                        }
                        else if (parameter is RangeParameter)
                        {
                            var cloned = (RangeParameter)parameter.Clone();

                            if (propertyBagParameters.ContainsKey(cloned.Name))
                            {
                                cloned.Value = propertyBagParameters[cloned.Name].Value;
                            }

                            var rangeParameterViewModel =
                                this.RegisterContent(new RangeParameterViewModel(cloned));
                            rangeParameterViewModel.PropertyChanged += SetParameter;
                            
                            viewCollection.Add(rangeParameterViewModel);
                            modifiedEquipment.Add(cloned.Name, cloned);
                        }
                    }

                    // Sorting by key makes the comparison independent of dictionary order. When
                    // the pairs differ, the stored set is replaced: names the entry point no
                    // longer declares are removed, and new ones are added with the definition's
                    // value.
                    if (!DataSource.Parameters.OrderBy(x => x.Key).SequenceEqual(modifiedEquipment.OrderBy(x => x.Key)))
                        DataSource.Parameters = modifiedEquipment;
                }

                return viewCollection;
            }
        }

        /// <summary>
        /// Runs on any property change of a parameter view model. It writes that parameter back
        /// under its name only if the name is already stored, so only parameters reconciled by
        /// Parameters can change. The equipment is locked before the assignment and the transaction
        /// is committed.
        /// </summary>
        private void SetParameter(object source, EventArgs e)
        {
            var parameters = DataSource.Parameters;

            if (parameters != null)
            {
                var parameter = ((ParameterViewModel)source).Parameter;

                if (parameter != null && parameters.ContainsKey(parameter.Name))
                {
                    parameters[parameter.Name] = parameter;

                    using (var tx = NuDataManager.NewTransaction())
                    {
                        tx.Lock(DataSource);
                        DataSource.Parameters = parameters;
                        tx.Commit();
                    }
                }
            }
        }

        #endregion      

        /// <summary>
        /// Re-raises each changed domain property under the same name, so pass-through properties
        /// such as UserEquipmentEntryPoint refresh.
        /// </summary>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            foreach (string propertyName in e.PropertyNames)
                OnPropertyChanged(propertyName);
        }
    }
}

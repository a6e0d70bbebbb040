using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.UI;
using Velroren.Ocean.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Views.Fluid
{
    /// <summary>
    /// The view model responsible for building a single black oil fluid editor panel.
    /// </summary>
    public class FluidTemplateManagerDisplay : ViewModel
    {
        /// <summary>
        /// View service instance provided to the view model to allow it to invoke view operations.
        /// </summary>
        private readonly IViewService _viewService;

        // private fields for black oil fluid
        private DomainObjectPropertyBagViewModel<BlackOilFluid> _fluidViewModel;
        private string _name;
        private GasOilRatioType _gasOilRatioType;
        private string _gasOilRatioUnitMeasurement;
        private GasWaterRatioType _gasWaterRatioType;
        private string _gasWaterRatioUnitMeasurement;

        /// <summary>
        /// Create a fluid manager display for the given fluid.
        /// </summary>
        /// <param name="fluid">
        /// The fluid around which the panel is being built.
        /// </param> 
        public FluidTemplateManagerDisplay(BlackOilFluid fluid) : this(fluid, ServiceDirectory.GetService<IViewService>())
        {
        }

        /// <summary>
        /// Create a template manager for the given fluid.
        /// </summary>
        /// <param name="fluid">
        /// Fluid for which the template manager is being built.
        /// </param>
        /// <param name="viewService">
        /// View service instance provided to the view model to allow it to invoke view operations.
        /// </param> 
        public FluidTemplateManagerDisplay(BlackOilFluid fluid, IViewService viewService)
        {
            // The view service is required because the rename errors and the delete confirmation
            // are shown through it.
            if (viewService == null)
                throw new ArgumentNullException("viewService");

            // set view service for the current view model
            this._viewService = viewService;

            // assign the properties of blackoil fluid to the view model
            _name = fluid.Name;
            // The property bag is registered as content of this view model; the fluid is
            // afterwards read back through it, so _blackOilFluid reflects its data source.
            _fluidViewModel = base.RegisterContent(new DomainObjectPropertyBagViewModel<BlackOilFluid>(fluid));
            // Built-in templates are marked as not user-defined, which changes the menu header to
            // View, disables Delete, and selects the system image and the blue background.
            IsUserDefined = !fluid.IsBuiltinTemplate;
            SetInternalRatioVars(fluid);

            // register the change event if occurred to each property afterwards
            RegisterSubscription(new DomainObjectChangedSubscription(fluid, FluidDataChanged, false));
        }

        /// <summary>
        /// Title of the view
        /// </summary>
        public override string Title
        {
            // An empty title is returned; the card shows its name through the Name property.
            get { return string.Empty; }
        }

        /// <summary>
        /// Get the expanded name of a fluid
        /// </summary>
        public string Name
        {
            get 
            { 
                return this._name; 
            }
            set
            {
                // handle the name if it is null or empty
                if (value == null || value.Trim() == string.Empty)
                {
                    this._viewService.Error(CoreStrings.Rename, CoreStrings.RenameTemplateWarningNull);
                    return;
                }

                // check the parameter name was legal
                if (!DataHelper.IsNullObject(_blackOilFluid))
                {
                    // The name is checked against every template in the workspace, built-in ones
                    // included. The fluid's own current name also counts as taken, so setting the
                    // name it already has is reported as a duplicate.
                    if (!this.CheckNameUnique(value))
                    {
                        this._viewService.Error(CoreStrings.Rename, CoreStrings.RenameTemplateWarningExist);
                        return;
                    }
                
                    // The fluid is locked inside a transaction before its name is written, and the
                    // cached name is changed in the same block, so the card and the fluid agree
                    // once the commit succeeds.
                    using (INuTransaction nut = NuDataManager.NewTransaction())
                    {
                        nut.Lock(this._blackOilFluid);
                        this._name = value;
                        this._blackOilFluid.Name = this._name;
                        nut.Commit();
                    }
                }                
            }
        }

        /// <summary>
        /// Determine if the blackoil fluid is the user's or built-in
        /// </summary>
        public bool IsUserDefined { get; private set; }

        /// <summary>
        /// Get the template type of the black oil fluid
        /// </summary>
        public string TemplateType
        {
            get
            {
                return IsUserDefined ? CoreStrings.UserDefinedFluidTemplate : CoreStrings.BuiltInFluidTemplate;
            }
        }

        /// <summary>
        /// Image of the fluid template
        /// </summary>
        public override System.Windows.Media.ImageSource Image
        {
            get
            {
                return IsUserDefined
                    ? ImageKey.FluidTemplateUser.ToImageSource(ImageSizes.Large)
                    : ImageKey.FluidTemplateSystem.ToImageSource(ImageSizes.Large);
            }
        }

        /// <summary>
        /// Get the background gradiant color
        /// </summary>
        public LinearGradientBrush Background
        {
            get
            {
                // A fresh vertical brush is built on every read; user-defined templates get grey
                // stops and built-in ones blue, so the two kinds are told apart on sight.
                LinearGradientBrush gradientBrush = new LinearGradientBrush
                {
                    StartPoint = new Point(0, 0),
                    EndPoint = new Point(0, 1)
                };

                // user's defined fluid should show for different color
                if (IsUserDefined)
                {
                    gradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.2));
                    gradientBrush.GradientStops.Add(new GradientStop(Colors.WhiteSmoke, 0.5));
                    gradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.9));
                }
                else
                {
                    gradientBrush.GradientStops.Add(new GradientStop(Colors.LightSteelBlue, 0.2));
                    gradientBrush.GradientStops.Add(new GradientStop(Colors.Azure, 0.5));
                    gradientBrush.GradientStops.Add(new GradientStop(Colors.LightSteelBlue, 0.9));
                }

                return gradientBrush;
            }
        }

        /// <summary>
        /// Get the detail text of the gas-oil ratio
        /// </summary>
        public string OilDisplayDetail
        {
            get 
            {
                string gasoilRatioType = string.Empty;
                // The enum name is shown as the label, for example "GOR: " followed by the
                // converted value and its unit symbol.
                gasoilRatioType = this.GasOilRatioType.ToString();
                return gasoilRatioType + ": " + this.GasOilRatioText;
            }
        }

        /// <summary>
        /// Get the detail text of the gas-water ratio
        /// </summary>
        public string WaterDisplayDetail
        {
            get 
            {
                string gasWaterRatioType = string.Empty;
                gasWaterRatioType = this.GasWaterRatioType.ToString();
                return gasWaterRatioType + ": " + this.GasWaterRatioText;
            }
        }

        #region Gas-Oil Ratio details
        /// <summary>
        /// Get the type of gas-oil ratio
        /// </summary>
        public GasOilRatioType GasOilRatioType
        {
            get
            {
                return this._gasOilRatioType;
            }
            set
            {
                if (!DataHelper.IsNullObject(_blackOilFluid))
                {
                    // Setting the type writes it to the fluid inside a transaction and re-derives
                    // the unit measurement, so the value getter then reads the ratio property for
                    // the newly chosen type.
                    using (INuTransaction nut = NuDataManager.NewTransaction())
                    {
                        nut.Lock(this._blackOilFluid);
                        this._gasOilRatioType = value;
                        this._gasOilRatioUnitMeasurement = this.GetGasOilRatioUnitMeasurement(this._gasOilRatioType);
                        this._blackOilFluid.UseGasRatio = this._gasOilRatioType;
                        nut.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Get the value of gas-oil ratio
        /// </summary>
        public double GasOilRatioValue
        {
            get
            {
                if (!DataHelper.IsNullObject(_blackOilFluid))
                {
                    // The value shown is whichever stored ratio the current type selects; the
                    // other ratios on the fluid are left as they are. A type that matches no case
                    // gives NaN.
                    switch (_gasOilRatioType)
                    {
                        case GasOilRatioType.GLR:
                            return this._blackOilFluid.GLR;
                        case GasOilRatioType.GOR:
                            return this._blackOilFluid.GOR;
                        case GasOilRatioType.LGR:
                            return this._blackOilFluid.LGR;
                        case GasOilRatioType.OGR:
                            return this._blackOilFluid.OGR;
                    }
                }

                return double.NaN;
            }
            set
            {
                if (!DataHelper.IsNullObject(_blackOilFluid))
                {
                    using (INuTransaction nut = NuDataManager.NewTransaction())
                    {
                        nut.Lock(this._blackOilFluid);
                        // Only the ratio property for the current type is written; a type that
                        // matches no case commits the transaction without changing anything.
                        switch (_gasOilRatioType)
                        {
                            case GasOilRatioType.GLR:
                                this._blackOilFluid.GLR = value;
                                break;
                            case GasOilRatioType.GOR:
                                this._blackOilFluid.GOR = value;
                                break;
                            case GasOilRatioType.LGR:
                                this._blackOilFluid.LGR = value;
                                break;
                            case GasOilRatioType.OGR:
                                this._blackOilFluid.OGR = value;
                                break;
                        }

                        nut.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Get the text of gas-oil ratio
        /// </summary>
        public string GasOilRatioText
        {
            get
            {
                // NaN or a blank unit measurement means there is nothing to convert, so an empty
                // string is shown instead of a number.
                if (double.IsNaN(this.GasOilRatioValue)
                    || string.IsNullOrWhiteSpace(this.GasOilRatioUnitMeasurement))
                {
                    return string.Empty;
                }

                // get the expected units of measurement
                IUnitServiceSettings unitSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
                IUnitMeasurement um = unitSettings.CurrentCatalog.GetUnitMeasurement(this.GasOilRatioUnitMeasurement);
                IUnit invariantUnit = unitSettings.InvariantSystem.GetUnit(um);
                IUnit displayUnit = unitSettings.CurrentUISystem.GetUnit(um);
                IUnitConverter toDisplayConverter = unitSettings.CurrentCatalog.GetConverter(um, invariantUnit, displayUnit);

                // get the text to return
                string text = UnitsHelper.ToString(UnitsHelper.Convert(toDisplayConverter, this.GasOilRatioValue));
                // A unit with no symbol leaves the text as the bare converted number.
                if (!string.IsNullOrWhiteSpace(displayUnit.Symbol))
                {
                    text += " " + UnitsHelper.GetDisplaySymbol(displayUnit.Symbol);
                }

                return text;
            }
        }

        /// <summary>
        /// Get the unit measurement of gas-oil ratio
        /// </summary>
        public string GasOilRatioUnitMeasurement
        {
            get { return _gasOilRatioUnitMeasurement; }
        }
        #endregion

        #region Gas-Water Ratio details
        /// <summary>
        /// Get the type of gas-water ratio
        /// </summary>
        public GasWaterRatioType GasWaterRatioType
        {
            get
            {
                return this._gasWaterRatioType;
            }
            set
            {
                if (!DataHelper.IsNullObject(_blackOilFluid))
                {
                    using (INuTransaction nut = NuDataManager.NewTransaction())
                    {
                        this._gasWaterRatioType = value;
                        nut.Lock(this._blackOilFluid);
                        this._gasWaterRatioUnitMeasurement = this.GetGasWaterRatioUnitMeasurement(this._gasWaterRatioType);
                        this._blackOilFluid.UseWaterRatio = this._gasWaterRatioType;
                        nut.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Get the value of gas-water ratio
        /// </summary>
        public double GasWaterRatioValue
        {
            get
            {
                if (!DataHelper.IsNullObject(_blackOilFluid))
                {
                    // The value shown is the stored ratio selected by the current water ratio
                    // type; a type that matches no case gives NaN.
                    switch (_gasWaterRatioType)
                    {
                        case GasWaterRatioType.WaterCut:
                            return this._blackOilFluid.WaterCut;
                        case GasWaterRatioType.GWR:
                            return this._blackOilFluid.GWR;
                        case GasWaterRatioType.WGR:
                            return this._blackOilFluid.WGR;
                    }
                }

                return double.NaN;
            }
            set
            {
                if (!DataHelper.IsNullObject(_blackOilFluid))
                {
                    using (INuTransaction nut = NuDataManager.NewTransaction())
                    {
                        nut.Lock(this._blackOilFluid);
                        // Only the property for the current water ratio type is written; the other
                        // water ratios on the fluid stay as they are.
                        switch (_gasWaterRatioType)
                        {
                            case GasWaterRatioType.WaterCut:
                                this._blackOilFluid.WaterCut = value;
                                break;
                            case GasWaterRatioType.GWR:
                                this._blackOilFluid.GWR = value;
                                break;
                            case GasWaterRatioType.WGR:
                                this._blackOilFluid.WGR = value;
                                break;
                        }

                        nut.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Get the value of text for gas-water ratio
        /// </summary>
        public string GasWaterRatioText
        {
            get
            {
                if (double.IsNaN(this.GasWaterRatioValue)
                    || string.IsNullOrWhiteSpace(this.GasOilRatioUnitMeasurement))
                {
                    return string.Empty;
                }

                // get the expected units of measurement
                IUnitServiceSettings unitSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
                IUnitMeasurement um = unitSettings.CurrentCatalog.GetUnitMeasurement(this.GasWaterRatioUnitMeasurement);
                IUnit invariantUnit = unitSettings.InvariantSystem.GetUnit(um);
                IUnit displayUnit = unitSettings.CurrentUISystem.GetUnit(um);
                IUnitConverter toDisplayConverter = unitSettings.CurrentCatalog.GetConverter(um, invariantUnit, displayUnit);

                // get the text to return
                string text = UnitsHelper.ToString(UnitsHelper.Convert(toDisplayConverter, this.GasWaterRatioValue));
                if (!string.IsNullOrWhiteSpace(displayUnit.Symbol))
                {
                    text += " " + UnitsHelper.GetDisplaySymbol(displayUnit.Symbol);
                }

                return text;
            }
        }

        /// <summary>
        /// Get the unit measurement of gas-water ratio
        /// </summary>
        public string GasWaterRatioUnitMeasurement
        {
            get { return this._gasWaterRatioUnitMeasurement; }
        }
        #endregion

        /// <summary>
        /// Get the view model for the fluid's panel
        /// </summary>
        public DomainObjectPropertyBagViewModel<BlackOilFluid> FluidViewModel
        {
            get { return this._fluidViewModel; }
        }

        /// <summary>
        /// Get the menu items of fluid's panel
        /// </summary>
        public object MenuItems
        {
            get
            {
                List<MenuItem> menuItems = new List<MenuItem>();

                // edit item
                MenuItem editMenuItem = new MenuItem()
                {
                    Header = IsUserDefined ? CoreStrings.EditWithEllipses : CoreStrings.View,
                    Icon = new Image { Source = ImageKey.Edit.ToImageSource(ImageSizes.Size16x16) },
                    Command = UI.Commands.Edit,
                    CommandParameter = FluidViewModel.DataSource
                };
                menuItems.Add(editMenuItem);

                // delete item
                MenuItem deleteMenuItem = new MenuItem()
                {
                    Header = CoreStrings.Delete,
                    Icon = new Image { Source = ImageKey.Delete.ToImageSource(ImageSizes.Size16x16) },
                    Command = new RelayCommand(this.OnDelete, param => this.IsUserDefined),
                    CommandParameter = FluidViewModel.DataSource
                };
                menuItems.Add(deleteMenuItem);
                // A new array of new menu items is built on every read of this property.
                return menuItems.ToArray();
            }
        }

        /// <summary>
        /// Get the datasource of the black oil fluid
        /// </summary>
        private BlackOilFluid _blackOilFluid
        {
            // This reads through the property bag each time, so it always returns that view
            // model's current data source.
            get { return this._fluidViewModel.DataSource; }    
        }

        /// <summary>
        /// Check the black oil fluid name must be unique
        /// </summary>
        /// <param name="name">
        /// Name of the fluid template
        /// </param>
        /// <returns>
        /// True if no fluid template has the name yet, else false. 
        /// </returns>
        private bool CheckNameUnique(string name)
        {
            Velroren.Production.Engineering.Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();
            foreach (Velroren.Production.Engineering.Model.StandardDomain.Fluid item in model.Fluids)
            {
                // Only templates take part in the comparison; other fluids in the model may share
                // the name. The comparison is exact and case-sensitive, against the trimmed input,
                // while the name stored by the setter is the untrimmed value.
                if (item.IsTemplate || item.IsBuiltinTemplate)
                {
                    if (item.Name == name.Trim())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Get the relative unit measurement of gas-oil ratio 
        /// </summary>
        /// <param name="gasOilRatioType">
        /// Type of gas-oil ratio
        /// </param>
        /// <returns>
        /// String format of the unit's measurement
        /// </returns>
        private string GetGasOilRatioUnitMeasurement(GasOilRatioType gasOilRatioType)
        {
            // GLR and GOR share one unit measurement, as do LGR and OGR; the two groups differ
            // only in which quantity is the numerator. Unknown types fall back to the
            // gas-to-liquid measurement.
            switch (gasOilRatioType)
            {
                case GasOilRatioType.GLR:
                    return "Gas_To_Liquid_Ratio";
                case GasOilRatioType.GOR:
                    return "Gas_To_Liquid_Ratio";
                case GasOilRatioType.LGR:
                    return "Liquid_To_Gas_Ratio";
                case GasOilRatioType.OGR:
                    return "Liquid_To_Gas_Ratio";
            }

            return "Gas_To_Liquid_Ratio";
        }

        /// <summary>
        /// Get the relative unit measurement of gas-water ratio
        /// </summary>
        /// <param name="gasWaterRatioType">
        /// Type of gas-water ratio
        /// </param>
        /// <returns>
        /// String format of the unit's measurement
        /// </returns>
        private string GetGasWaterRatioUnitMeasurement(GasWaterRatioType gasWaterRatioType)
        {
            // Water cut has its own measurement, while GWR and WGR reuse the gas-to-liquid and
            // liquid-to-gas measurements. Unknown types fall back to water cut.
            switch (gasWaterRatioType)
            {
                case GasWaterRatioType.WaterCut:
                    return "Water_Cut";

                case GasWaterRatioType.GWR:
                    return "Gas_To_Liquid_Ratio";

                case GasWaterRatioType.WGR:
                    return "Liquid_To_Gas_Ratio";
            }

            return "Water_Cut";
        }

        /// <summary>
        /// Set the internal variables for fluid's ratio details
        /// </summary>
        /// <param name="blackoil">
        /// Selected black oil fluid
        /// </param>
        private void SetInternalRatioVars(BlackOilFluid blackoil)
        {
            // When no fluid is given, the ratio type is set one below the enum's zero value, which
            // matches none of the named cases, so the value getters below return NaN and the texts
            // come out empty.
            _gasOilRatioType = (blackoil == null) ? GasOilRatioType - 1 : blackoil.UseGasRatio;
            // The unit measurement is derived from the type here so that it is always set together
            // with it; the lookup falls back to its default for a type that matches no case.
            this._gasOilRatioUnitMeasurement = GetGasOilRatioUnitMeasurement(_gasOilRatioType);
            _gasWaterRatioType = (blackoil == null) ? GasWaterRatioType - 1 : blackoil.UseWaterRatio;
            this._gasWaterRatioUnitMeasurement = GetGasWaterRatioUnitMeasurement(_gasWaterRatioType);
        }

        /// <summary>
        /// Delete the selected black oil fluid
        /// </summary>
        /// <param name="parameter">
        /// Black oil fluid to be deleted.
        /// </param>
        private void OnDelete(object parameter)
        {
            BlackOilFluid blackoil = parameter as BlackOilFluid;
            if (blackoil != null)
            {
                // The owning model is captured before deletion, and both it and the fluid are
                // locked, since removing the fluid changes the model's collection as well.
                Velroren.Production.Engineering.Model.StandardDomain.Model owningModel = blackoil.Model;
                // Nothing is deleted unless the user confirms the warning; a parameter that is not
                // a black oil fluid is ignored.
                if (this._viewService.Warn(CoreStrings.Delete, string.Format(CoreStrings.DeleteItemName, blackoil.Name)))
                {
                    using (INuTransaction nut = NuDataManager.NewTransaction())
                    {
                        nut.Lock(owningModel, blackoil);
                        FacadeAccessor.Delete(blackoil);
                        nut.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Handles a change of the black oil fluid's properties
        /// </summary>
        /// <param name="sender">
        /// Sender that fires the event.
        /// </param>
        /// <param name="args">
        /// Event object.
        /// </param>
        private void FluidDataChanged(object sender, DomainObjectChangeEventArgs args)
        {
            bool isChanged = false;

            // refresh the view if any of the ratio or name properties changed
            foreach (string propertyName in args.PropertyNames)
            {
                if (propertyName.Equals(nameof(BlackOilFluid.WaterCut))
                    || propertyName.Equals(nameof(BlackOilFluid.GWR))
                    || propertyName.Equals(nameof(BlackOilFluid.WGR))
                    || propertyName.Equals(nameof(BlackOilFluid.GLR))
                    || propertyName.Equals(nameof(BlackOilFluid.LGR))
                    || propertyName.Equals(nameof(BlackOilFluid.GOR))
                    || propertyName.Equals(nameof(BlackOilFluid.OGR)))
                {
                    isChanged = true;
                }
                else if (propertyName.Equals(nameof(BlackOilFluid.UseGasRatio)))
                {
                    // A change to the ratio type on the fluid, whether made through this card or
                    // elsewhere, re-reads the type and re-derives its unit measurement, so the
                    // value and text getters read the matching property and convert in matching
                    // units.
                    this._gasOilRatioType = this._blackOilFluid.UseGasRatio;
                    this._gasOilRatioUnitMeasurement = this.GetGasOilRatioUnitMeasurement(this._gasOilRatioType);
                    isChanged = true;
                }
                else if (propertyName.Equals(nameof(BlackOilFluid.UseWaterRatio)))
                {
                    this._gasWaterRatioType = this._blackOilFluid.UseWaterRatio;
                    this._gasWaterRatioUnitMeasurement = this.GetGasWaterRatioUnitMeasurement(this._gasWaterRatioType);
                    isChanged = true;
                }
                else if (propertyName.Equals(nameof(BlackOilFluid.Name)))
                {
                    // The cached name is refreshed from the fluid, so a rename made elsewhere
                    // reaches the card without going through the Name setter and its uniqueness
                    // check.
                    this._name = this._blackOilFluid.Name;
                    isChanged = true;
                }
            }

            // update view data
            if (isChanged)
            {
                // Every displayed property is raised, not just the ones that changed, because the
                // texts and details depend on both the type and the value, and one change can
                // alter several of them.
                OnPropertyChanged(nameof(GasOilRatioType));
                OnPropertyChanged(nameof(GasOilRatioValue));
                OnPropertyChanged(nameof(GasOilRatioText));
                OnPropertyChanged(nameof(GasOilRatioUnitMeasurement));
                OnPropertyChanged(nameof(GasWaterRatioType));
                OnPropertyChanged(nameof(GasWaterRatioValue));
                OnPropertyChanged(nameof(GasWaterRatioText));
                OnPropertyChanged(nameof(GasWaterRatioUnitMeasurement));
                OnPropertyChanged(nameof(Name));
            }
        }
    }
}

/*
 * Presents a RodPump domain object for editing and keeps its bindings, validation messages and
 * active tab in step with the model. The constructor checks the pump and its downhole location,
 * builds a location sub-view-model, subscribes to change events on both objects and queues the
 * pump for validation. The change handlers re-raise property-changed for values that depend on
 * what changed, so bound error text is fetched again through GetPropertyError. That method adds
 * RodPumpValidator checks for two properties on top of the base validation. When the user
 * navigates from a validation issue, the issue's property name is mapped to a tab, and
 * ActiveTabHeader is set once the dispatcher is idle.
 */
namespace Velroren.Production.Engineering.Views.Well
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Resources;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Catalogs;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Validators;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    using Velroren.Production.Engineering.UI;

    using Subscription=Velroren.Production.Engineering.Model.Infrastructure.Subscription;

    /// <summary>
    /// Rod Pump ViewModel
    /// </summary>
    public class RodPumpViewModel : DomainObjectPropertyBagViewModel<RodPump>, IPelriTecNavigateFromValidation
    {
        #region  Fields

        /// <summary>
        /// Starts empty and changes only through the ActiveTabHeader setter.
        /// </summary>
        private string _activeTabHeader = string.Empty;


        /// <summary>
        /// Turns a tab number into the header string that is assigned to ActiveTabHeader; the enum
        /// value itself is never exposed.
        /// </summary>
        private static readonly Dictionary<TabNumbers, string> _tabsHeaderMap = new Dictionary<TabNumbers, string>
        {            
            { TabNumbers.PerformanceData, CoreStrings.PerformanceData },
            { TabNumbers.CalculationOptions, CoreStrings.CalculationOptions }
        };

        /// <summary>
        /// Maps a validated property name to the tab that shows it. For example, an issue on
        /// StrokeLength maps to PerformanceData, so ActiveTabHeader becomes
        /// CoreStrings.PerformanceData. A property missing from this table leaves the active tab as
        /// it is.
        /// </summary>
        private static readonly Dictionary<string, TabNumbers> _propertyToTab = new Dictionary<string, TabNumbers> 
        {
            { nameof(RodPump.SlipCoefficient), TabNumbers.PerformanceData },
            { nameof(RodPump.MaxDP), TabNumbers.PerformanceData },
            { nameof(RodPump.MaxPower), TabNumbers.PerformanceData },
            { nameof(RodPump.PumpEfficiency), TabNumbers.PerformanceData },
            { nameof(RodPump.RodDiameter), TabNumbers.PerformanceData },
            { nameof(RodPump.NominalFlowRate), TabNumbers.PerformanceData },
            { nameof(RodPump.PlungerDiameter), TabNumbers.PerformanceData },
            { nameof(RodPump.StrokesPerMinute), TabNumbers.PerformanceData },
            { nameof(RodPump.StrokeLength), TabNumbers.PerformanceData },
            { nameof(RodPump.GasSeparatorEfficiency), TabNumbers.CalculationOptions },
        };


        #endregion

        #region Tabs

        /// <summary>
        /// Tab numbers
        /// </summary>
        private enum TabNumbers 
        {
            PerformanceData = 0,
            CalculationOptions = 1
        }

        #endregion

        #region  Constructors
        /// <summary>
        /// Rod Pump ViewModel constructor
        /// </summary>
        public RodPumpViewModel(RodPump domainObject, IPelriTecNavigationService pelriTecNavigationService = null)
            : base(domainObject)
        {
            if (domainObject == null)
            {
                // The base constructor has already received the object by this point; a null is
                // rejected here.
                throw new ArgumentException("domainObject");
            }

            if (DataSource == null)
            {
                throw new InvalidOperationException("DataSource should not be null.");
            }

            // The cast uses 'as', so a location that is null or not a DownholeLocation yields null
            // and is rejected by the next check.
            DownholeLocation tempLocation = DataSource.Location as DownholeLocation;

            if (tempLocation == null)
            {
                throw new InvalidOperationException("Location should not be null.");
            }

            if (pelriTecNavigationService != null)
            {
                // Registration happens only when a service is supplied.
                pelriTecNavigationService.Register(this);
            }

            // The sub-view-model receives both the location and the pump; RegisterContent returns
            // the instance it is given, so it can be stored directly.
            this.LocationViewModel = RegisterContent(new DownholeEquipmentLocationViewModel(tempLocation, DataSource));

            // Register for property change events.
            RegisterSubscription(new Subscription.DomainObjectChangedSubscription(DataSource, DataSourceChanged, false));
            // The location is watched so that a change to TopMeasuredDepth can re-raise
            // RodDiameter.
            RegisterSubscription(new Subscription.DomainObjectChangedSubscription(tempLocation, DownholeLocationChanged, false));

            // The queued validation entry is registered as content, which ties it to this view
            // model.
            RegisterContent(validationService.QueueInActiveRootItemList(DataSource));
        }
        #endregion

        #region Properties

        /// <summary>
        /// The logo.
        /// </summary>
        public override ImageSource Image
        {
            get
            {
                // Always returns the 16-pixel rod pump icon.
                return ImageKey.RodPump.ToImageSource(ImageSizes.Size16);
            }
        }

        public DownholeEquipmentLocationViewModel LocationViewModel { get; private set; }

        public string ItemName 
        {
            get
            {
                return this.DataSource.Name;
            }
            set
            {
                string newName = value;

                // A duplicate name is not stored. The change notification is still raised so the
                // binding reads Name again and shows the existing value.
                if (this.DataSource.DownholeEquipmentNameAlreadyExists(newName))
                {
                    // Then it is a duplicated name
                    OnPropertyChanged("ItemName");
                    return;
                }

                // The assignment runs inside SetChildValue, which receives the owner and the Name
                // property along with a delegate that sets the value.
                SetChildValue(
                        this.DataSource,
                        nameof(RodPump.Name),
                        delegate
                        {
                            DataSource.Name = newName;
                        });

                OnPropertyChanged("ItemName");
            }
        }

        /// <summary>
        /// Sets the active tab.
        /// </summary>
        /// <param name="value">
        /// The name of the tab to make active.
        /// </param>
        public virtual string ActiveTabHeader
        {
            get
            {
                return _activeTabHeader;
            }

            set
            {
                // No equality check is made, so every assignment raises the notification, even
                // when the value is unchanged.
                this._activeTabHeader = value;
                this.OnPropertyChanged("ActiveTabHeader");
            }
        }
        #endregion  

        #region IPelriTecNavigationService

        /// <summary>
        /// Find the appropriate tab to navigate to by mapping the property names
        /// and set it to the active tab
        /// </summary>
        /// <param name="issue">The issue being navigated to</param>
        /// <returns>Whether the navigation succeeded or not.</returns>
        public bool NavigateTo(ValidationIssue issue)
        {
            // Returns true at once, whatever the issue's property is. The tab lookup runs later at
            // ApplicationIdle, and SetActiveTabFromProperty queues its own update, so the header
            // changes only after two idle dispatches.
            BeginInvoke(() =>
            {
                SetActiveTabFromProperty(issue.Property);
            }, 
            System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            return true;
        }

        #endregion

        #region  Methods

        /// <summary>
        /// Validating the property
        /// </summary>
        /// <param name="propertyName">Property Name</param>
        /// <returns>Property validation message</returns>
        protected override string GetPropertyError(string propertyName)
        {
            switch (propertyName)
            {
                // The base validation comes first; RodPumpValidator is consulted only when the
                // base returns no message.
                case nameof(RodPump.RodDiameter):
                    string errorFromValidationService = base.GetPropertyError(propertyName);

                    if (!string.IsNullOrWhiteSpace(errorFromValidationService))
                    {
                        return errorFromValidationService;
                    }

                    // The pump is passed both as the object to validate and as the owner, with an
                    // empty string as the remaining argument.
                    ValidationIssue validationIssue = RodPumpValidator.ValidateRodDiameter(DataSource, string.Empty, DataSource);

                    return validationIssue == null ? string.Empty : validationIssue.Message;

                case nameof(RodPump.GasSeparatorEfficiency):
                    string gasSepEfficiencyMessage = base.GetPropertyError(propertyName);

                    if (!string.IsNullOrWhiteSpace(gasSepEfficiencyMessage))
                    {
                        return gasSepEfficiencyMessage;
                    }

                    ValidationIssue gasSepEfficiencyValidation = RodPumpValidator.ValidateGasSeparatorEfficiency(DataSource, string.Empty, DataSource);

                    if (gasSepEfficiencyValidation != null)
                    {
                        // The helper is applied to the issue before its Message is read.
                        ValidationIssueMessageHelper.FormatValidationMessage(gasSepEfficiencyValidation);
                    }

                    return gasSepEfficiencyValidation == null ? string.Empty : gasSepEfficiencyValidation.Message;

                default:
                    // All other properties use the base validation unchanged.
                    return base.GetPropertyError(propertyName);
            }
        }

        /// <summary>
        /// To get model name from ViewModel name
        /// Override to do nothing
        /// otherwise it would point Location trying to validate a property that doesn't
        /// exist
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected override string GetValidationPropertyNameFromViewModelPropertyName(string propertyName, out ModelItem propertyOwner)
        {
            // When there is no DataSource, there is no owner to validate against, so both outputs
            // are null.
            if (DataSource == null)
            {
                propertyOwner = null;
                return null;
            }

            // A workaround to pass validation result through DownholeEquipment without changing the ViewModel
            propertyOwner = DataSource;

            // ItemName exists only on the view model; its errors are looked up under RodPump.Name,
            // with the pump as owner.
            if (propertyName.Equals("ItemName"))
            {
                return nameof(RodPump.Name);
            }

            //Otherwise, use the default setting
            return base.GetValidationPropertyNameFromViewModelPropertyName(propertyName, out propertyOwner);
        }


        private void DataSourceChanged(object sender, Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
        {
            // When HasGasSeparator changes, GasSeparatorEfficiency is raised so that its error is
            // evaluated again. The method then returns, so ItemName is not raised for this event.
            if (e.PropertyNames.Contains(nameof(RodPump.HasGasSeparator)))
            {
                this.OnPropertyChanged(nameof(RodPump.GasSeparatorEfficiency));
                return;
            }
            
            //check if name might have changed
            if (e.PropertyNames.Contains(nameof(RodPump.Name)))
            {
                this.OnPropertyChanged("ItemName");
            }
        }

        void DownholeLocationChanged(object sender, Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains(nameof(DownholeLocation.TopMeasuredDepth)))
            {
                // Raising RodDiameter makes bindings query GetPropertyError again, which reruns
                // the rod diameter checks after the depth change.
                OnPropertyChanged(nameof(RodPump.RodDiameter));
            }
        }

        /// <summary>
        /// Sets the active tab based on property name.
        /// </summary>
        /// <param name="propertyName">
        /// The property name.
        /// </param>
        private void SetActiveTabFromProperty(string propertyName)
        {
            // Property names that are not mapped to a tab are ignored.
            if (!_propertyToTab.ContainsKey(propertyName))
            {
                return;
            }

            TabNumbers tabNumber = _propertyToTab[propertyName];

            // Every TabNumbers value currently has a header, so this check passes for any tab
            // found in the lookup above.
            if (!_tabsHeaderMap.ContainsKey(tabNumber))
            {
                return;
            }

            // Deferred to ApplicationIdle so the header is assigned after pending dispatcher work
            // has finished.
            BeginInvoke(() =>
            {
                ActiveTabHeader = _tabsHeaderMap[tabNumber];
            }, 
            System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Explicit implementation that exposes the inherited IsDisposed flag to the navigation
        /// interface.
        /// </summary>
        bool IPelriTecNavigateFromValidation.IsDisposed
        {
            get { return IsDisposed; }
        }

        #endregion
    }
}

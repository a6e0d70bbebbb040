/*
 * Backs a detail view for a PerforationGun by wrapping it as a property bag and adding derived
 * bindable values: enum descriptions, the list of offered penetration models, and the
 * IsAPIBR43Visible flag. The constructor fills PenModels, subscribes to changes on the gun and to
 * validation completion, and then computes the flag. Gun changes turn into re-evaluation or
 * PropertyChanged for the properties that depend on them. Validation messages for this gun are
 * stored per property name and returned by GetPropertyError, after a Background-priority pass
 * raises PropertyChanged for every gun and view-model property name.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    public class GunDataDetailViewModel : Common.DomainObjectPropertyBagViewModel<PerforationGun>
    {
        /// <summary>
        /// Built once per type by the static constructor. Its names, together with
        /// ViewModelproperties, are the names that TriggerValidationErrors raises PropertyChanged
        /// for.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> PerforationGunProperties;
        private static readonly List<String> ViewModelproperties;
        static GunDataDetailViewModel()
        {
            PerforationGunProperties = new Dictionary<string, PropertyInfo>();
            var properties = typeof(PerforationGun).GetProperties();
            foreach (var propertyInfo in properties)
            {
                // Uses indexer assignment instead of Add, so a name that GetProperties returns
                // twice overwrites the earlier entry instead of throwing.
                PerforationGunProperties[propertyInfo.Name] = propertyInfo;
            }

            ViewModelproperties = typeof(GunDataDetailViewModel).GetProperties().Select(p => p.Name).ToList();
        }

        /// <summary>
        /// Resolves IViewService from the ServiceDirectory and defers to the two-argument
        /// constructor.
        /// </summary>
        public GunDataDetailViewModel(PerforationGun perforationGun)
            : this(Model.Infrastructure.Basics.ServiceDirectory.GetService<IViewService>(), perforationGun)
        {
        }

        private readonly Dictionary<String, String> _propertyErrors = new Dictionary<string, string>();

        public GunDataDetailViewModel(IViewService viewService, PerforationGun perforationGun)
            : base(perforationGun)
        {
            if (viewService == null)
            {
                throw new ArgumentNullException(nameof(viewService));
            }
            if (perforationGun == null)
            {
                throw new ArgumentNullException(nameof(perforationGun));
            }
            // base(perforationGun) has already run before these checks execute.
            if (DataSource == null)
            {
                throw new NullReferenceException("DataSource should not be null.");
            }
            // PenModels must exist before SetPenModels fills it, and before any change
            // notification can call SetPenModels again.
            PenModels = new ObservableCollection<PenetrationModelType>();
            SetPenModels();

            RegisterSubscription(new DomainObjectChangedSubscription(perforationGun, DataSource_Changed));
            RegisterSubscription(new ValidationCompletedSubscription(Model.Infrastructure.Basics.ServiceDirectory.GetService<IValidationService>(), ValidationService_ValidationCompleted));

            // Sets the initial IsAPIBR43Visible; DataSource_Changed handles later updates.
            ShowAPIBR43();
        }

        #region bindable properties

        private bool _isAPIBR43Visible;
        public bool IsAPIBR43Visible
        {
            get { return _isAPIBR43Visible; }
            set
            {
                if (_isAPIBR43Visible != value)
                {
                    _isAPIBR43Visible = value;
                    OnPropertyChanged(nameof(IsAPIBR43Visible));
                }
            }
        }

        public string APITestEditionDescription
        {
            get
            {
                // Reads the enum through the property bag and shows its DescriptionAttribute text,
                // falling back to the enum name when there is none.
                var editiontype = (APITestEdition)GetValue("APITestEdition");
                var attributes = editiontype.GetAttribute<DescriptionAttribute>();
                return attributes == null ? editiontype.ToString() : attributes.Description;
            }
        }
        public string HardwareTypeDescription
        {
            get
            {
                var editiontype = (GunHardwareType)GetValue("HardwareType");
                var attributes = editiontype.GetAttribute<DescriptionAttribute>();
                return attributes == null ? editiontype.ToString() : attributes.Description;
            }
        }

        public ObservableCollection<PenetrationModelType> PenModels { get; private set; }

        #endregion

        /// <summary>
        /// True only when the model type is ApiRP19BAyresLib and the edition is one of the four
        /// Bedition2 values. The type is read through GetValue, but the edition comes straight from
        /// DataSource.
        /// </summary>
        private void ShowAPIBR43()
        {
            var pentype = (PenetrationModelType)GetValue("PenetrationModelType");
            this.IsAPIBR43Visible = pentype == PenetrationModelType.ApiRP19BAyresLib;
            if(!this.IsAPIBR43Visible)
            {
                return;
            }
            var editiontype = DataSource.APITestEdition;
            if((editiontype == APITestEdition.ApiRP19Bedition2) || (editiontype == APITestEdition.ApiRP19Bedition2RestressingAllowed)
                || (editiontype == APITestEdition.ApiRP19Bedition2Section4) || (editiontype == APITestEdition.ApiRP19Bedition2Section4RestressingAllowed))
            {
                return;
            }
            this.IsAPIBR43Visible = false;
        }

        /// <summary>
        /// Rebuilds the offered models from PenetrationModelOptions: API adds ApiRP19B, Ayres adds
        /// ApiRP19BAyresLib, Both adds the two in that order, and any other option leaves the list
        /// empty.
        /// </summary>
        private void SetPenModels()
        {
            PenModels.Clear();

            var options = DataSource.PenetrationModelOptions;
            if(options == PenetrationModelOptions.API || options == PenetrationModelOptions.Both)
            {
                PenModels.Add(PenetrationModelType.ApiRP19B);
            }
            if (options == PenetrationModelOptions.Ayres || options == PenetrationModelOptions.Both)
            {
                PenModels.Add(PenetrationModelType.ApiRP19BAyresLib);
            }
        }

        /// <summary>
        /// Maps the names of changed gun properties to the work that depends on them: re-evaluating
        /// visibility, raising description notifications, or rebuilding PenModels.
        /// </summary>
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if(e.PropertyNames.Contains("PenetrationModelType") || e.PropertyNames.Contains("APITestEdition"))
            {
                ShowAPIBR43();
            }
            if (e.PropertyNames.Contains("APITestEdition")||e.PropertyNames.Contains("APITestEditionDescription"))
            {
                this.OnPropertyChanged("APITestEditionDescription");
            }
            if (e.PropertyNames.Contains("HardwareType"))
            {
                this.OnPropertyChanged("HardwareTypeDescription");
            }
            if (e.PropertyNames.Contains("PenetrationModelOptions"))
            {
                SetPenModels();
            }
        }

        private void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Cleared first so that errors from an earlier run do not linger; when Issues is null
            // the method returns without scheduling a refresh.
            _propertyErrors.Clear();
            if (e.Issues == null)
            {
                return;
            }

            // The object cast makes this a reference comparison, so only issues raised against
            // this gun are kept; if a property repeats, its last message wins.
            var issues = e.Issues.Where(x => x.PropertyOwner == (object)DataSource);
            foreach (var issue in issues)
            {
                var property = issue.Property;
                _propertyErrors[property] = issue.Message;
            }
            // Queued on the dispatcher at Background priority instead of running inline.
            this.BeginInvoke(new System.Action(TriggerValidationErrors), System.Windows.Threading.DispatcherPriority.Background);
       }

        private void TriggerValidationErrors()
        {
            // Raises PropertyChanged for every gun and view-model property name so bound views can
            // read errors again through GetPropertyError; a name found in both lists is raised
            // twice.
            foreach (var propertyName in PerforationGunProperties.Keys.Concat(ViewModelproperties))
            {
                this.OnPropertyChanged(propertyName);
            }
        }
        /// <summary>
        /// A stored validation message for the property overrides the base error; otherwise the
        /// base result is returned unchanged.
        /// </summary>
        protected override string GetPropertyError(string propertyName)
        {
            var columnName = propertyName;

            // use default implementation if no custom message found.
            var errorMessage = base.GetPropertyError(columnName);

            if (_propertyErrors.ContainsKey(columnName))
            {
                errorMessage = _propertyErrors[columnName];
            }

            return errorMessage;
        }
    }
}

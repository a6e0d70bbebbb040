using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Validators = Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Views
{
    /// <summary>
    /// Property-bag view model for a downhole location. Merges validation-service issues with live
    /// top/bottom depth checks, and tells the well string and flow path when the depths change.
    /// </summary>
    public class DownholeEquipmentLocationViewModel : DomainObjectPropertyBagViewModel<DownholeLocation>
    {
        #region Private variables
        private readonly NamedItem _locationOwner;
        /// <summary>
        /// Kept in a field so RefreshUIValidationForMeasuredDepth can suspend it while it rewrites
        /// the depths.
        /// </summary>
        private readonly DomainObjectChangedSubscription _dataSourceChangedSubscription;
        /// <summary>
        /// Holds the last validation run's messages for this location, keyed by property name. It
        /// is rebuilt on every ValidationCompleted.
        /// </summary>
        private readonly Dictionary<string, string> _propertyErrors;
        private readonly List<string> _displayedProperties;
        #endregion

        #region Construction
        public DownholeEquipmentLocationViewModel(DownholeLocation location, NamedItem locationOwner)
            : base(location)
        {
            _propertyErrors = new Dictionary<string, string>();

            // Only these properties are re-announced after validation finishes. Other properties
            // keep their old error display until they change.
            _displayedProperties = new List<string>
                                       {
                                           Expressions.GetPropertyName<NamedItem, string>(item => item.Name),
                                           Expressions.GetPropertyName<DownholeLocation, double>(item => item.TopMeasuredDepth),
                                           Expressions.GetPropertyName<DownholeLocation, double>(item => item.BottomMeasuredDepth)
                                       };

            _locationOwner = locationOwner;

            RegisterSubscription(_dataSourceChangedSubscription = new DomainObjectChangedSubscription(DataSource, DataSource_Changed));
            RegisterSubscription(new ValidationCompletedSubscription(validationService, ValidationService_ValidationCompleted));
        }
        #endregion

        // Refresh UI to see new boundary color
        public void RefreshUIValidationForMeasuredDepth()
        {
            // Captured before the toggle so the original depths can be written back after the
            // temporary zero.
            double topMD = DataSource.TopMeasuredDepth;
            double bottomMD = DataSource.BottomMeasuredDepth;

            // While suspended, the zero writes do not reach DataSource_Changed, so they send no
            // state-changed event and cause no flow path refresh.
            using (_dataSourceChangedSubscription.Suspend())
            {
                // Fake toggle for property source update to get UI to recognize the new boundary color
                SetValue("TopMeasuredDepth", 0);
                SetValue("TopMeasuredDepth", topMD);
                SetValue("BottomMeasuredDepth", 0);
                SetValue("BottomMeasuredDepth", bottomMD);
            }

            // Raised outside the suspension because the suspended writes never reached the change
            // handler that would normally raise them.
            OnPropertyChanged("TopMeasuredDepth");
            OnPropertyChanged("BottomMeasuredDepth");
        }

        /// <summary>
        /// Refresh UI Validation binding to get our new executed validation state  
        /// </summary>
        public void RefreshValidation()
        {
            OnPropertyChanged("TopMeasuredDepth");
            OnPropertyChanged("BottomMeasuredDepth");
        }

        protected override string GetPropertyError(string propertyName)
        {
            // Returned string message will need to be Empty to allow saving when not in a Distributed
            // Completion AND in a successful validation state
            string validatedMessage = ValidationPropertyError(propertyName);

            // An error from the validation service wins over the live checks below, so the two
            // kinds of message are never shown together.
            if (!string.IsNullOrEmpty(validatedMessage))
            {
                return validatedMessage;
            }

            FluidLink childItem = _locationOwner as FluidLink;

            // True only for a Perforation whose FluidEntryType is not 0. Only such owners get the
            // bottom-depth error and the bottom-above-top check.
            bool isNotPerfTypeZero = false;
            if (_locationOwner != null && childItem is Perforation p)
            {
                isNotPerfTypeZero = p.FluidEntryType != 0;
            }

            StringBuilder message = new StringBuilder();

            // TopMeasuredDepth
            if (propertyName.Equals("TopMeasuredDepth"))
            {
                // With no owner, an inactive owner or a closed sliding sleeve, top depth never
                // reports an error.
                if (_locationOwner == null || !_locationOwner.IsActive || (_locationOwner as SlidingSleeve) is { IsOpen: false })
                {
                    // Empty string to allow save
                    return string.Empty;
                }
                // Display the error on top MD, if any

                string topMdMessage = null;
                // The second argument picks which depth is checked: true for top, false for
                // bottom.
                ValidationIssue topIssue = Validators.DownholeEquipmentValidator.ValidateDownholeLocationMD(_locationOwner, true);
                if (topIssue != null)
                {
                    ValidationIssueMessageHelper.FormatValidationMessage(topIssue);
                    topMdMessage = topIssue.Message;
                }

                // Create a message to notify user they are having a possible error
                string mdPossibleRelationViolation = string.Empty;

                if (isNotPerfTypeZero)
                {
                    // NaN on either depth skips the check. Equal depths count as a violation, for
                    // example top 1500 and bottom 1500.
                    if (!double.IsNaN(DataSource.BottomMeasuredDepth) && !double.IsNaN(DataSource.TopMeasuredDepth)
                        && DataSource.BottomMeasuredDepth <= DataSource.TopMeasuredDepth)
                    {
                        mdPossibleRelationViolation = CoreResourceStrings.Validation_DownholeLocation_DistributedCompletion_MDrelation;
                    }
                }

                message.Clear();
                message.Append(topMdMessage);
                // The newline goes in only when both messages are non-blank. An empty result means
                // the top depth has no error.
                if (!string.IsNullOrWhiteSpace(topMdMessage) && !string.IsNullOrWhiteSpace(mdPossibleRelationViolation))
                {
                    message.Append(Environment.NewLine);
                }
                message.Append(mdPossibleRelationViolation);
                return message.ToString();
            }
            // BottomMeasuredDepth
            else if (propertyName.Equals("BottomMeasuredDepth"))
            {
                // For every other owner, bottom depth never reports an error, even if the
                // validator would find one.
                if (!isNotPerfTypeZero)
                {
                    return string.Empty;
                }
                // Display the error on bottom MD, if any
                string bottomMdMessage = null;
                ValidationIssue bottomIssue = Validators.DownholeEquipmentValidator.ValidateDownholeLocationMD(_locationOwner, false);
                if (bottomIssue != null)
                {
                    ValidationIssueMessageHelper.FormatValidationMessage(bottomIssue);
                    bottomMdMessage = bottomIssue.Message;
                }

                // Create a message to notify user they are having a possible error
                string mdPossibleRelationViolation = string.Empty;
                if (!double.IsNaN(DataSource.BottomMeasuredDepth) && !double.IsNaN(DataSource.TopMeasuredDepth)
                    && DataSource.BottomMeasuredDepth <= DataSource.TopMeasuredDepth)
                {
                    mdPossibleRelationViolation = CoreResourceStrings.Validation_DownholeLocation_DistributedCompletion_MDrelation;
                }

                message.Clear();
                message.Append(bottomMdMessage);
                if (!string.IsNullOrWhiteSpace(bottomMdMessage) && !string.IsNullOrWhiteSpace(mdPossibleRelationViolation))
                {
                    message.Append(Environment.NewLine);
                }
                message.Append(mdPossibleRelationViolation);
                return message.ToString();

            }
            //return error state of current base DataProperty object, which in this view describes properties Name, TopMeasuredDepth, BottomMeasuredDepth, and
            //properties of extended classes, irrelevant to this child content 
            else
            {
                return base.GetPropertyError(propertyName);
            }
        }

        /// <summary>
        /// This updates the UI when editing the MD for measured points as well as correctly posting to UNDO/REDO in data commands 
        /// </summary>
        private void UpdateFlowPathWhenNodalPointDepthChanged()
        {
            //When editing the depth of a measured point, we need to update how our views update.
            NodalMeasurementPoint nodalMeasurementPt = _locationOwner as NodalMeasurementPoint;
            if (nodalMeasurementPt?.WellString == null)
            {
                return;
            }

            if (nodalMeasurementPt.WellString.Borehole != null)
            {
                nodalMeasurementPt.WellString.Borehole.ForceRecalculateFlowPath();
            }
        }

        #region Event handlers
        private void DataSource_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            // The flow path refresh and the state event happen only when the owner is equipment
            // whose well string and borehole both exist and are good.
            if (_locationOwner is Equipment equipment && equipment.WellString?.Borehole != null &&
                equipment.WellString.IsGood && equipment.WellString.Borehole.IsGood)
            {
                // Not sure if this is necessary anymore, but it doesn't hurt.
                equipment.WellString.Borehole.RefreshFlowPath();

                var acceptedProps = new string[]
                {
                    "TopMeasuredDepth",
                    "BottomMeasuredDepth"
                };

                // Send the same message the view handles when the wellstring is changed
                // This will make sure any changes to the downhole location block make their 
                // way back to the model.
                if (e.PropertyNames.Any(s => acceptedProps.Contains(s)))
                {
                    // GetService may return nothing. The null-conditional makes the event
                    // optional, not required.
                    var stateService = ServiceDirectory.GetService<IStateService>();
                    // The owner is sent as the payload, so handlers of this topic get the
                    // equipment, not the location.
                    stateService?.FireStateChangedEvent(new ActionEventArgs<string, object, object>("topic://DownholeEquipmentLocationChanged", null, _locationOwner));
                }
            }

            // Need to update the flow path when the measured point depth
            // is changed.
            UpdateFlowPathWhenNodalPointDepthChanged();

            // Need to force the View to update if the owner is a Perforation with a fluid entry type not 0.
            var childItem = _locationOwner as FluidLink;
            // Same perforation test as in GetPropertyError. It is worked out again because the
            // owner's FluidEntryType may have changed since then.
            bool isNotPerfTypeZero = false;
            if (_locationOwner != null && childItem is Perforation p)
            {
                isNotPerfTypeZero = p.FluidEntryType != 0;
            }

            //UI view should always update the related parameter.
            foreach (string propertyName in e.PropertyNames)
            {
                //If the BottomMD CHANGES, we must verify that the updated value on the BiggerMD (right now will always be bottom MD) is possibly causing the relationship failure. 
                if (propertyName.Equals("BottomMeasuredDepth") & isNotPerfTypeZero)
                {
                    OnPropertyChanged("TopMeasuredDepth");
                }
                //If the TopMD CHANGES, we must verify that the updated value on the BiggerMD (right now will always be bottom MD) is possibly causing the relationship failure. 
                if (propertyName.Equals("TopMeasuredDepth") & isNotPerfTypeZero)
                {
                    OnPropertyChanged("BottomMeasuredDepth");
                }

                OnPropertyChanged(propertyName);
            }
        }

        // This section is for Pipe Completions only. It grabs validation state and stores it to be used in our error message (Tooltip)
        #region validation propertyname helper functions
        public string ValidationPropertyError(string propertyName)
        {
            if (!_propertyErrors.ContainsKey(propertyName))
            {
                return string.Empty;
            }

            return _propertyErrors[propertyName];
        }


        /// <summary>
        /// Runs after every validation pass. It is the only place that fills _propertyErrors.
        /// </summary>
        protected virtual void ValidationService_ValidationCompleted(object sender, ValidateArgs e)
        {
            // Recorded before clearing, so that errors which were just resolved still trigger a
            // refresh that removes their display.
            bool previouslyHadErrors = _propertyErrors.Count > 0;

            _propertyErrors.Clear();
            Errors.Clear();

            if (e.Issues == null)
            {
                return;
            }

            // Only issues owned by the location itself are kept. Issues raised on the owning
            // equipment are ignored here.
            var myIssues = e.Issues.Where(x => x.PropertyOwner == DataSource);

            foreach (ValidationIssue issue in myIssues)
            {
                var key = issue.Property;
                // If several issues name the same property, the last one overwrites the others.
                _propertyErrors[key] = issue.Message;
            }

            if (previouslyHadErrors || _propertyErrors.Count > 0)
            {
                // Queued at Background priority so the re-announcement runs on the dispatcher
                // after the current work is done.
                BeginInvoke(new Action(TriggerValidationErrors), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        protected void TriggerValidationErrors()
        {
            foreach (string prop in _displayedProperties)
            {
                OnPropertyChanged(prop);
            }
        }
                #endregion

        

        #endregion
    }
}

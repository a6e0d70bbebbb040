/*
 * Wraps one Api.Annotation for editing and drawing on a chart. The constructor copies the model's
 * values into backing fields, and each public setter records an edit by setting ModelUpdated and
 * raising change notifications. UpdateModel sends the edited values through
 * OfmServices.AnnotationServicesFacade, reloads the annotation by the returned id, and then copies
 * the model back into the fields. Callers pick a background color with ApplyColor, using one of
 * four property names; the color comes from the type, priority and status lists that callers
 * assign, or from the workspace entity color. Bounds measures the row id plus a label to size a
 * drawn box.
 */
namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Charts.Common.Extensions;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.Models;
    using Velroren.Production.Ofm.Common.ViewModels;
    using Color = System.Windows.Media.Color;

    public class AnnotationViewModel : ViewModelBase, IAnnotationModel
    {
        public const string EntityNameProperty = "EntityName";
        public const string TypeProperty = "AnnotationTypeName";
        public const string PriorityProperty = "AnnotationPriorityName";
        public const string StatusProperty = "AnnotationStatusName";
        private const string DurationProperty = "Duration";
        private const string ModifiedDateProperty = "ModifiedDate";
        /// <summary>
        /// The four names IsColorCodingSupported accepts; UpdateColor compares ColoredProperty
        /// against the same constants.
        /// </summary>
        private static readonly HashSet<string> ColorSupportedProperties = new HashSet<string>
        {
            EntityNameProperty,
            TypeProperty,
            PriorityProperty,
            StatusProperty,
        };

        private bool _isSelected;
        /// <summary>
        /// Annotations start visible and with their comment shown.
        /// </summary>
        private bool _isVisible = true;
        private bool _showComment = true;
        private IEnumerable<AnnotationType> _annotationTypes;
        private IEnumerable<AnnotationPriority> _annotationPriorities;
        private IEnumerable<AnnotationStatus> _annotationtatuses;
        private IEnumerable<string> _annotationTypeNames;
        private IEnumerable<string> _annotationPriorityNames;
        private IEnumerable<string> _annotationStatusNames;

        private DateTime _startDate;
        private DateTime _endDate;
        private string _annotationTypeName;
        private string _annotationPriorityName;
        private string _annotationStatusName;
        private string _comment;
        private string _entityComment;
        private string _briefDescription;
        private string _recipient;
        private string _urlName;
        private string _url;
        private Color _color;

        /// <summary>
        /// A null annotation returns before anything is assigned, so Model and Id stay at their
        /// defaults.
        /// </summary>
        public AnnotationViewModel(Api.Annotation annotation)
        {
            if (annotation == null)
            {
                return;
            }

            // Runs before the fields are populated, so no coloring is active and Color starts
            // white.
            ClearColor();
            Model = annotation;
            PopulateAnnotationViewModel();
            // A fresh Guid for each instance, not taken from the annotation, so two wrappers of
            // the same annotation get different Ids.
            Id = Guid.NewGuid().ToString();
        }

        public Api.Annotation Model { get; private set; }

        public bool IsMouseOver { get; set; }

        public string Id { get; }

        public bool ModelUpdated { get; private set; }

        /// <summary>
        /// Returns true without calling the service when there is no facade or no pending edit.
        /// Otherwise it returns true only when the update ran and the reloaded annotation was
        /// found. An end before the start, a thrown exception or a null reload all return false. In
        /// every case the edits are then replaced by Model's values.
        /// </summary>
        public bool UpdateModel()
        {
            var annotationServices = OfmServices.AnnotationServicesFacade;

            if (annotationServices != null && ModelUpdated)
            {
                var updateStatus = false;

                // Example: StartDate 5 March 00:00:00 and EndDate 4 March 23:59:59 skips the
                // service call, returns false and still resets the fields below.
                if (StartDate <= EndDate)
                {
                    try
                    {
                        // Entity name and category are read from Model, not from the display-name
                        // getter, so they are sent unchanged.
                        int updatedAnnotationId = annotationServices.UpdateAnnotation(
                            Model,
                            Model.EntityName,
                            EntityCategory,
                            AnnotationTypeName,
                            AnnotationPriorityName,
                            AnnotationStatusName,
                            Comment,
                            EntityComment,
                            BriefDescription,
                            UrlName,
                            Url,
                            Recipient,
                            UserName,
                            StartDate,
                            EndDate);

                        // The service returns an id, and the annotation is fetched again so Model
                        // holds the stored record; ModifiedDate reads from Model, hence its
                        // notification.
                        Api.Annotation updatedAnnotation = annotationServices.GetAnnotation(updatedAnnotationId);
                        if (updatedAnnotation != null)
                        {
                            Model = updatedAnnotation;
                            OnPropertyChanged(ModifiedDateProperty);
                            updateStatus = true;
                        }
                    }
                    catch
                    {
                       // ignored
                    }
                }

                // Runs on success and on failure, resetting every edited field to Model; the
                // setters are bypassed, so one notification for all properties is raised instead.
                PopulateAnnotationViewModel();
                ModelUpdated = false;
                // Populating bypasses the name setters that normally recolor, so Color is
                // recomputed from the restored names here.
                UpdateColor();
                OnPropertyChanged(string.Empty);

                return updateStatus;
            }

            // Nothing to send counts as success.
            return true;
        }

        public IEnumerable<AnnotationType> AnnotationTypes
        {
            get => _annotationTypes ?? (_annotationTypes = new List<AnnotationType>());
            set
            {
                _annotationTypes = value;
                // Reads through the getter, so assigning null leaves an empty list and an empty
                // names list instead of throwing. Color depends on this list, so it is recomputed.
                AnnotationTypeNames = AnnotationTypes.Select(t => t.TypeName).ToList();
                UpdateColor();
            }
        }

        public IEnumerable<AnnotationPriority> AnnotationPriorities
        {
            get => _annotationPriorities ?? (_annotationPriorities = new List<AnnotationPriority>());
            set
            {
                _annotationPriorities = value;
                AnnotationPriorityNames = AnnotationPriorities.Select(p => p.PriorityName).ToList();
                UpdateColor();
            }
        }

        public IEnumerable<AnnotationStatus> AnnotationStatuses
        {
            get => _annotationtatuses ?? (_annotationtatuses = new List<AnnotationStatus>());
            set
            {
                _annotationtatuses = value;
                AnnotationStatusNames = AnnotationStatuses.Select(p => p.StatusName).ToList();
                UpdateColor();
            }
        }

        /// <summary>
        /// The three names lists have private setters and are rebuilt only when the matching object
        /// list is assigned.
        /// </summary>
        public IEnumerable<string> AnnotationTypeNames
        {
            get => _annotationTypeNames ?? (_annotationTypeNames = new List<string>());
            private set => Set(ref _annotationTypeNames, value);
        }

        public IEnumerable<string> AnnotationPriorityNames
        {
            get => _annotationPriorityNames ?? (_annotationPriorityNames = new List<string>());
            private set => Set(ref _annotationPriorityNames, value);
        }

        public IEnumerable<string> AnnotationStatusNames
        {
            get => _annotationStatusNames ?? (_annotationStatusNames = new List<string>());
            private set => Set(ref _annotationStatusNames, value);
        }

        public int RowId { get; set; }

        /// <summary>
        /// Requires Model to be set, as do the other getters that read from Model.
        /// </summary>
        public int AnnotationId => Model.AnnotationId;

        public string EntityName
        {
            get
            {
                // Falls back to the raw entity name when the workspace returns a null or empty
                // display name.
                var displayName = OfmServices.WorkspaceFacade.GetEntityDisplayName(Model.EntityName, Model.EntityCategory);
                if (string.IsNullOrEmpty(displayName))
                {
                    displayName = Model.EntityName;
                }

                return displayName;
            }
        }

        public string EntityCategory => Model.EntityCategory;

        public string UserName => Model.UserName;

        public DateTime CreatedDate => Model.CreatedDate;

        public DateTime ModifiedDate => Model.ModifiedDate;

        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                if (_startDate == value)
                {
                    return;
                }

                // The time is dropped to midnight, while EndDate is pushed to 23:59:59. The early
                // return compares the incoming value including its time, so setting 10:00 on the
                // day already stored as midnight still marks an edit.
                _startDate = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
                ModelUpdated = true;

                OnPropertyChanged();
                OnPropertyChanged(DurationProperty);
            }
        }

        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                if (_endDate == value)
                {
                    return;
                }

                // Example: a start of 1 Jan and an end of 3 Jan store 1 Jan 00:00:00 and 3 Jan
                // 23:59:59, so Duration is 2 days 23:59:59.
                _endDate = new DateTime(value.Year, value.Month, value.Day, 23, 59, 59);
                ModelUpdated = true;

                OnPropertyChanged();
                OnPropertyChanged(DurationProperty);
            }
        }

        public string AnnotationTypeName
        {
            get => _annotationTypeName;
            set
            {
                if (_annotationTypeName == value)
                {
                    return;
                }

                _annotationTypeName = value;
                ModelUpdated = true;

                UpdateColor();
                // The constant equals this property's own name and is also a
                // ColorSupportedProperties entry, so views colored by type refresh.
                OnPropertyChanged(TypeProperty);
            }
        }

        public string AnnotationPriorityName
        {
            get => _annotationPriorityName;
            set
            {
                if (_annotationPriorityName == value)
                {
                    return;
                }

                _annotationPriorityName = value;
                ModelUpdated = true;

                UpdateColor();
                OnPropertyChanged(PriorityProperty);
            }
        }

        public string AnnotationStatusName
        {
            get => _annotationStatusName;
            set
            {
                if (_annotationStatusName == value)
                {
                    return;
                }

                _annotationStatusName = value;
                ModelUpdated = true;

                UpdateColor();
                OnPropertyChanged(StatusProperty);
            }
        }

        public string Comment
        {
            get => _comment;
            set
            {
                if (_comment == value)
                {
                    return;
                }

                _comment = value;
                ModelUpdated = true;

                OnPropertyChanged();
            }
        }

        public string EntityComment
        {
            get => _entityComment;
            set
            {
                if (_entityComment == value)
                {
                    return;
                }

                _entityComment = value;
                ModelUpdated = true;

                OnPropertyChanged();
            }
        }

        public string BriefDescription
        {
            get => _briefDescription;
            set
            {
                if (_briefDescription == value)
                {
                    return;
                }

                _briefDescription = value;
                ModelUpdated = true;

                OnPropertyChanged();
            }
        }

        public string Recipient
        {
            get => _recipient;
            set
            {
                if (_recipient == value)
                {
                    return;
                }

                _recipient = value;
                ModelUpdated = true;

                OnPropertyChanged();
            }
        }

        public string UrlName
        {
            get => _urlName;
            set
            {
                if (_urlName == value)
                {
                    return;
                }

                _urlName = value;
                ModelUpdated = true;

                OnPropertyChanged();
            }
        }

        public string Url
        {
            get => _url;
            set
            {
                if (_url == value)
                {
                    return;
                }

                _url = value;
                ModelUpdated = true;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only ClearColor and UpdateColor assign it.
        /// </summary>
        public Color Color
        {
            get => _color;
            private set
            {
                if (_color == value)
                {
                    return;
                }

                Set(ref _color, value);
            }
        }

        public string RowIdLabel => RowId.ToString(CultureInfo.InvariantCulture);

        public TimeSpan Duration
        {
            get
            {
                // An end of MinValue or MaxValue yields a zero span instead of subtracting the
                // start.
                if (EndDate == DateTime.MaxValue || EndDate == DateTime.MinValue)
                {
                    return new TimeSpan(0);
                }

                return EndDate - StartDate;
            }
        }

        /// <summary>
        /// Derived from _isVisible; the IsVisible setter raises the notification for it.
        /// </summary>
        public Visibility TimelineVisibility
        {
            get
            {
                if (!_isVisible)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                Set(ref _isVisible, value);
                OnPropertyChanged(nameof(TimelineVisibility));
            }
        }

        public  bool ShowComment
        {
            get => _showComment;
            set
            {
                Set(ref _showComment, value);
                OnPropertyChanged(nameof(ShowComment));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                Set(ref _isSelected, value);
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// True only when the annotation is both visible and selected.
        /// </summary>
        public bool CanShowDuration => IsVisible && IsSelected;

        public bool HasUrl => !string.IsNullOrEmpty(Url);

        /// <summary>
        /// Writes the backing fields directly, so no setter runs. ModelUpdated is left as it was,
        /// and no notification or recolor happens; callers raise those themselves. When the model
        /// has no type, priority or status object, the matching name keeps its previous value.
        /// </summary>
        private void PopulateAnnotationViewModel()
        {
            if (Model == null)
            {
                return;
            }

            _startDate = Model.StartDate;
            _endDate = Model.EndDate;
            _comment = Model.Comments;
            _url = Model.Url;
            _urlName = Model.UrlName;
            _briefDescription = Model.BriefDescription;
            _entityComment = Model.EntityComments;
            _recipient = Model.Recipient;

            if (Model.AnnotationType != null)
            {
                _annotationTypeName = Model.AnnotationType.TypeName;
            }

            if (Model.AnnotationPriority != null)
            {
                _annotationPriorityName = Model.AnnotationPriority.PriorityName;
            }

            if (Model.AnnotationStatus != null)
            {
                _annotationStatusName = Model.AnnotationStatus.StatusName;
            }
        }

        public string ColoredProperty { get; private set; }

        /// <summary>
        /// The chosen name decides which lookup UpdateColor uses from now on; ClearColor turns
        /// coloring off and resets to white.
        /// </summary>
        public void ApplyColor(string coloredProperty)
        {
            ColoredProperty = coloredProperty;
            UpdateColor();
        }

        public void ClearColor()
        {
            ColoredProperty = null;
            Color = Colors.White;
        }

        /// <summary>
        /// Does nothing while no colored property is set. Entity coloring uses the workspace color
        /// of Model.Entity, white when that color is not valid, and the default Color when the
        /// model has no entity. Type, priority and status find the current name in the assigned
        /// lists and use white when no item matches. Any other name leaves Color unchanged.
        /// </summary>
        internal void UpdateColor()
        {
            if (ColoredProperty == null)
            {
                return;
            }

            if (EntityNameProperty.Equals(ColoredProperty))
            {
                if (Model.Entity == null)
                {
                    Color = default(Color);
                }
                else
                {
                    var entityColor = OfmServices.WorkspaceFacade.EntityColor(Model.Entity);
                    Color = entityColor.IsValid() ? entityColor.ToColor() : Colors.White;
                }
            }
            else if (TypeProperty.Equals(ColoredProperty))
            {
                // Exact string match on the edited name, not on Model.AnnotationType, so an
                // unsaved rename is reflected.
                var annotationType = AnnotationTypes.FirstOrDefault(t => t.TypeName.Equals(_annotationTypeName));
                Color = annotationType != null ? annotationType.ColorRGB.ToColor() : Colors.White;
            }
            else if (PriorityProperty.Equals(ColoredProperty))
            {
                var annotationPriority = AnnotationPriorities.FirstOrDefault(p => p.PriorityName.Equals(_annotationPriorityName));
                Color = annotationPriority != null ? annotationPriority.ColorRGB.ToColor() : Colors.White;
            }

            if (StatusProperty.Equals(ColoredProperty))
            {
                var annotationStatus = AnnotationStatuses.FirstOrDefault(p => p.StatusName.Equals(_annotationStatusName));
                Color = annotationStatus != null ? annotationStatus.ColorRGB.ToColor() : Colors.White;
            }
        }

        internal void UpdateAnnotationType(AnnotationType annotationType)
        {
            // Matching is by TypeId against the type stored in Model, not against the edited name.
            // A type with the same id replaces the name through the setter, which sets
            // ModelUpdated, so a later UpdateModel sends it. Any other type, or a model without a
            // type, is ignored.
            if (annotationType == null || Model?.AnnotationType == null || annotationType.TypeId != Model.AnnotationType.TypeId)
            {
                return;
            }

            AnnotationTypeName = annotationType.TypeName;
            UpdateColor();
        }

        internal void UpdateAnnotationPriority(AnnotationPriority annotationPriority)
        {
            // Same rule as for types, matched on PriorityId.
            if (annotationPriority == null || Model?.AnnotationPriority == null || annotationPriority.PriorityId != Model.AnnotationPriority.PriorityId)
            {
                return;
            }

            AnnotationPriorityName = annotationPriority.PriorityName;
            UpdateColor();
        }

        internal void UpdateAnnotationStatus(AnnotationStatus annotationStatus)
        {
            // Same rule as for types, matched on StatusId.
            if (annotationStatus == null || Model?.AnnotationStatus == null ||
                annotationStatus.StatusId != Model.AnnotationStatus.StatusId)
            {
                return;
            }

            AnnotationStatusName = annotationStatus.StatusName;
            UpdateColor();
        }

        public static bool IsColorCodingSupported(string propertyName)
        {
            // Null or empty throws rather than returning false; other names are matched
            // case-sensitively against the set.
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException(nameof(propertyName));
            }

            return ColorSupportedProperties.Contains(propertyName);
        }

        ////handling for vertical stacking.
        public Rectangle Bounds(OfmFont font, int x, int y, string textType, bool isVerticalText)
        {
            // Any textType other than exactly "Type" measures the comment.
            string label = (textType == "Type")
                ? AnnotationTypeName
                : Comment;

            // The row id is prefixed with no separator: row 3 with type Well measures "3Well", and
            // a null label measures just "3".
            var plotedString = (RowId + label).ToFormattedText(font);
            if (!isVerticalText)
            {
                // The padding adds 10 to the width and 6 to the height.
                return new Rectangle(
                    x,
                    y,
                    (int)plotedString.Width + 10,
                    (int)plotedString.Height + 6);
            }

            // For vertical text the measured width and height swap, so the box is taller than it
            // is wide.
            return new Rectangle(
               x,
               y,
               (int)plotedString.Height + 6,
               (int)plotedString.Width + 10);
        }
    }
}

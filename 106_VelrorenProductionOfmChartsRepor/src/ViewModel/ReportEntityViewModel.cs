/*
 * View model for one entity column in a report, wrapping an OfmReportEntity. At construction it
 * resolves the Entity, and an optional ParentEntity, through the workspace facade. It then takes a
 * default colour from the owning variable's series line colour. Settings such as category names
 * and the custom colour are read and written through the base class's GetValue and SetValue by
 * key. The display name and the cached Name are built from the entity, parent entity and variable
 * names. Equality compares Id, while the hash code is built from category and name values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    public class ReportEntityViewModel : GridColumnBaseViewModel
    {
        private Entity entity;
        private Entity parentEntity;
        
        private OfmReportEntity ofmReportEntity;
        private string nameBackingField;
        private bool isColoredByRange;
        private bool isSelected;
        private ReportVariableViewModel containerVariable;
        private Result<double> result;
        private SolidColorBrush defaultColor;
        private SolidColorBrush color;
        /// <summary>
        /// White acts as the "unset" marker for CustomColor: a stored white is replaced by the
        /// default colour when CustomColor is read.
        /// </summary>
        private readonly OfmColor nullColor = new OfmColor(255,255,255);
        private IEnumerable<ReportSeriesItem> entityColumnItems;
        private bool isVisible = true;
        private ReportEntityContainerViewModel parentViewModel;
        public ReportEntityViewModel(OfmViewModelFactory factory, OfmReportEntity entityColumnBase) : this(entityColumnBase)
        {
        }

        public ReportEntityViewModel(OfmReportEntity entityColumnBase): base(entityColumnBase)
        {
            InitializeViewModel(entityColumnBase);
        }
        /// <summary>
        /// ParentViewModel is set before InitializeViewModel because initialization reads it to
        /// derive DefaultColor.
        /// </summary>
        public ReportEntityViewModel(OfmReportEntity entityColumnBase, ReportEntityContainerViewModel parent) : base(entityColumnBase)
        {
            ParentViewModel = parent;
            InitializeViewModel(entityColumnBase);

        }
        /// <summary>
        /// Runs the parent constructor first, then sets Result and EntityColumnItems, and each of
        /// these raises PropertyChanged.
        /// </summary>
        public ReportEntityViewModel(OfmReportEntity entityColumnBase,
            ReportEntityContainerViewModel parent,
            IEnumerable<ReportSeriesItem> entityColumnItems,
            Result<double> result = null) : this(entityColumnBase, parent)
        {
            Result = result;
            EntityColumnItems = entityColumnItems;
        }

        private void InitializeViewModel(OfmReportEntity entityColumnBase)
        {
            ofmReportEntity = entityColumnBase;
            nameBackingField = ofmReportEntity.Name;
            if (entityColumnBase == null)
                return;
            // When no workspace facade is available, Entity and ParentEntity stay null. The parent
            // entity is looked up only when its category name, type and value are all non-empty,
            // by value within the parent category name.
            if (WorkspaceService != null)
            {
                var filterEntity = WorkspaceService.GetCurrentFilter();
                Entity = WorkspaceService.GetEntityFromName(filterEntity, entityColumnBase.CurrentName, entityColumnBase.CategoryName);
                if (!String.IsNullOrEmpty(entityColumnBase.ParentCategoryName) &&
                !String.IsNullOrEmpty(entityColumnBase.ParentCategoryType) &&
                !String.IsNullOrEmpty(entityColumnBase.ParentCategoryValue))
                ParentEntity = WorkspaceService.GetEntityFromName(filterEntity, entityColumnBase.ParentCategoryValue, entityColumnBase.ParentCategoryName);
        }

            // Black is the fallback when there is no owning variable. Otherwise the brush comes
            // from the variable's series line colour.
            DefaultColor = Brushes.Black;
            var variable = ParentViewModel?.ContainerVariable?.VariableViewModel;
            if (variable != null)
            {
                var line = variable.SeriesLineColor;
                DefaultColor = new SolidColorBrush(variable.SeriesLineColor.ToOfmColor().ToColor());
            }
            DataPropertyNames = new List<string> { "ShowSummaries", PropertySettings};
        }

        private static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        public ReportEntityContainerViewModel ParentViewModel
        {
            get { return parentViewModel; }
            set
            {
                parentViewModel = value;
                OnPropertyChanged();
            }
        }
        public bool IsColoredByRange
        {
            get { return isColoredByRange; }
            set
            {
                if (isColoredByRange == value) return;
                isColoredByRange = value;
                OnPropertyChanged();
            }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value) return;
                isSelected = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Builds a multi-line label. Example: with parent display name "P", entity "E" and report
        /// name "R", the result is "P\nE\nR". Without ContainerVariable the report line is left
        /// out. Without a workspace facade the result is "None" and no parent line is added.
        /// </summary>
        public string EntityName()
        {
            string value;
            if (OfmServices.WorkspaceFacade != null)
            {
                value = ContainerVariable == null ? OfmServices.WorkspaceFacade.GetEntityDisplayName(Entity) : OfmServices.WorkspaceFacade.GetEntityDisplayName(Entity) + "\n" + ContainerVariable.VariableViewModel.ReportName;
            }
            else { value = "None"; }
            if (parentEntity != null && OfmServices.WorkspaceFacade != null)
                value = OfmServices.WorkspaceFacade.GetEntityDisplayName(parentEntity) + "\n" + value;
            return value;
        }

        public override bool IsDateType => ParentViewModel?.ContainerVariable?.VariableViewModel?.IsVariableTypeDate ?? false;

        public override string VariableName => ContainerVariable?.VariableName;
        /// <summary>
        /// Example: VariableName "Oil" and Index 3 give "REVMOil3".
        /// </summary>
        public override string Key => $"REVM{VariableName}{Index}";
        public string CategoryName
        {
            get { return GetValue<string>("CategoryName"); }
            set { SetValue(value, "CategoryName"); }
        }
        public string CurrentName
        {
            get { return GetValue<string>("CurrentName"); }
            set { SetValue(value, "CurrentName"); }
        }
        public bool IsNumeric
        {
            get
            {
                var variableToReturn = ParentViewModel?.ContainerVariable?.VariableViewModel;
                // A variable named "None" counts as numeric. When there is no owning variable the
                // result is false.
                return variableToReturn != null && (variableToReturn.VariableName == "None" || variableToReturn.IsNumeric);
            }
        }
        public bool IsDate => ParentViewModel?.ContainerVariable?.VariableViewModel?.IsVariableTypeDate ?? false;
        public ReportVariableViewModel ContainerVariable
        {
            get { return containerVariable; }
            set
            {
                // Setting a variable also points its Parent back at this entity. Setting null
                // leaves the previous variable's Parent unchanged.
                if (containerVariable == value) return;
                containerVariable = value;
                if (containerVariable != null)
                {
                    containerVariable.Parent = this;
                }
                OnPropertyChanged();
            }
        }
        public Entity Entity
        {
            get { return entity; }
            set
            {
                entity = value;
                OnPropertyChanged();
            }
        }
        public Entity ParentEntity
        {
            get { return parentEntity; }
            set
            {
                parentEntity = value;
                OnPropertyChanged();
            }
        }
        public string CategoryType
        {
            get { return GetValue<string>("CategoryType"); }
            set { SetValue(value, "CategoryType"); }
        }
        public bool IsCustomInitialized
        {
            get { return GetValue<bool>("IsCustomInitialized"); }
            set { SetValue(value, "IsCustomInitialized"); }
        }
        public bool IsCreatedWithCurrentEntity
        {
            get { return GetValue<bool>("IsCreatedWithCurrentEntity"); }
            set { SetValue(value, "IsCreatedWithCurrentEntity"); }
        }
        public Result<double> Result
        {
            get { return result; }
            set
            {
                result = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Built once, when first read while empty, and then written back to the model's Name.
        /// Example: parent "F", entity "W1" and variable "Oil" give "F\W1\Oil". After that, later
        /// changes to Entity do not change the name.
        /// </summary>
        public override string Name
        {
            get
            {
                if (string.IsNullOrEmpty(nameBackingField))
                {
                    nameBackingField = (Entity != null ? Entity.Name : string.Empty) + "\\" + VariableName;
                    if (ParentEntity != null)
                    {
                        nameBackingField = ParentEntity.Name + "\\" + nameBackingField;
                    }
                    ofmReportEntity.Name = nameBackingField;
                }
                return nameBackingField;
            }
        }
        public SolidColorBrush DefaultColor
        {
            // While an owning variable exists, each read returns a new brush made from its series
            // line colour, and the stored value is ignored. The setter skips a brush of the same
            // colour and raises "Color", not "DefaultColor".
            get
            {
                var variable = ParentViewModel?.ContainerVariable?.VariableViewModel;
                if (variable == null)
                    return defaultColor;
                return new SolidColorBrush(variable.SeriesLineColor.ToOfmColor().ToColor());
            }
            set
            {
                if (defaultColor != null && value != null && Equals(defaultColor.Color, value.Color))
                {
                    return;
                }
                defaultColor = value ;
                OnPropertyChanged("Color");
            }
        }
        public OfmColor CustomColor
        {
            // When nothing is stored, or the stored colour is the white marker, DefaultColor's
            // colour is stored first and then returned. For that reason a white custom colour
            // never survives a read.
            get
            {
                var colorToReturn = GetValue<OfmColor>("CustomColor");
                if (colorToReturn == null || colorToReturn == nullColor)
                {
                    SetValue(DefaultColor.Color.ToOfmColor(), "CustomColor");
                }
                colorToReturn = GetValue<OfmColor>("CustomColor");
                return colorToReturn;
            }
            // A null value is ignored, and so is a value with the same colour as the current
            // CustomColor. Reading CustomColor here may itself store the default first. A stored
            // change raises both "Color" and PropertySettings.
            set
            {
                if (CustomColor != null && value != null && Equals(CustomColor.ToColor(), value.ToColor()))
                {
                    return;
                }
                if (value == null)
                    return;
                SetValue(value, "CustomColor");
                OnPropertyChanged("Color");
                OnPropertyChanged(PropertySettings);

            }
        }
        public bool IsColored { get; set; }
        public SolidColorBrush DimensionColor { get; set; }
        public IEnumerable<ReportSeriesItem> EntityColumnItems
        {
            get { return entityColumnItems; }
            set
            {
                entityColumnItems = value;
                OnPropertyChanged();
            }
        }
        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible == value)
                {
                    return;
                }
                isVisible = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Hides the base Color. Reading it gives null while no brush is set. When the model is an
        /// OfmReportEntity whose colour differs from the stored brush, a new brush in the model's
        /// colour is returned, so the model's colour takes priority.
        /// </summary>
        public new SolidColorBrush Color
        {
            get
            {
                var ofmReportEntity = _ofmModel as OfmReportEntity;
                if (color == null) return null;
                if(ofmReportEntity != null && ofmReportEntity.Color.ToColor() != color.Color)
                    return new SolidColorBrush(ofmReportEntity.Color.ToColor());

                return color;
           }
            set
            {
                var oldColor = color;
                color = value;

                // The colour is written to the model only when the model is a Line, and that write
                // happens before the unchanged-colour check, so it happens even when no
                // notification is raised.
                if (_ofmModel is Line line && color != null) line.Color = color.Color.ToOfmColor();

                if (value != null && oldColor != null && value.Color == oldColor.Color)
                    return;
                OnPropertyChanged("Color");
            }
        }
        /// <summary>
        /// Goes through the == operator: the same reference is equal, null is never equal, and
        /// otherwise the two Id values are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as ReportEntityViewModel;
            return Equals(item);
        }
        public bool Equals(ReportEntityViewModel item)
        {
            if (item == null)
                return false;
            return item == this;
        }

        public static bool operator ==(ReportEntityViewModel item1, ReportEntityViewModel item2)
        {
            if (ReferenceEquals(item1, item2))
                return true;
            if (ReferenceEquals(item1, null) || ReferenceEquals(item2, null))
                return false;
            return item1.Id == item2.Id;
        }

        public static bool operator !=(ReportEntityViewModel a, ReportEntityViewModel b) => !(a == b);

        /// <summary>
        /// The hash is built from CategoryName, CategoryType, CurrentName and VariableName, not
        /// from Id.
        /// </summary>
        public override int GetHashCode()
        {
            return Tuple.Create(CategoryName, CategoryType, CurrentName, VariableName).GetHashCode();
        }
        /// <summary>
        /// The base is disposed first, then the result, column items and parent links are cleared,
        /// and each clear raises PropertyChanged.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Result = null;
            EntityColumnItems = null;
            ParentViewModel = null;
        }
    }


}

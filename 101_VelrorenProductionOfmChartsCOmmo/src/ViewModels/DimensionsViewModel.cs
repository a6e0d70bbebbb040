/*
 * Wraps a Dimensions model and lets a chart be colored by a category or a numeric variable, shaped
 * by a category and sized by a numeric variable, writing most choices back to the model as they
 * change. The constructor builds view models for each choice from the model, attaches a color
 * scale, prepares the variable-picking commands and loads the variable and category lists from the
 * workspace facade. Those lists are static, so one load is shared by every instance. Color by
 * variable and color by category exclude each other: picking one resets the other. The enabled
 * flags derived from these selections decide which legend sections the methods at the end build,
 * and each returns null when its dimension is off.
 */
namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Api.PlugIn;
    using Velroren.Production.Ofm.Charts.Common.Extensions;
    using Velroren.Production.Ofm.Charts.Common.Helpers;
    using Velroren.Production.Ofm.Charts.Common.Models;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Interfaces;
    using Velroren.Production.Ofm.Common.Legend;
    using Velroren.Production.Ofm.Common.Series;
    using Velroren.Production.Ofm.Common.Utilities;
    using Velroren.Production.Ofm.Common.ViewModels;
    using Infragistics.Controls.Charts;

    public class DimensionsViewModel : OfmViewModelBase
    {
        /// <summary>
        /// Shared "None" identifier with category type None; the none check below also treats any
        /// category whose value name is "None" as disabled.
        /// </summary>
        private static readonly EntityIdentifier NoneIdentifier = new EntityIdentifier
        {
            CategoryValueName = "None",
            CategoryTypeName = CategoryType.None.ToString()
        };

        /// <summary>
        /// Static, so every instance reads and replaces the same list; the constructor only loads
        /// them when they are null or empty. Only the instance whose setter runs raises the change
        /// notification.
        /// </summary>
        private static List<ContainerVariableViewModel> _variables;
        private static List<EntityIdentifierViewModel> _categories;

        /// <summary>
        /// Backing field for ColorByCategory; write it through the property so the model, the
        /// colored entity list and the color variable stay consistent.
        /// </summary>
        private EntityIdentifierViewModel _colorByCategory;

        private EntityIdentifierViewModel _shapeByCategory;

        // This backing field should only be accessed from the property set/get method.
        private bool reloadVariableListBackingField;

        /// <summary>
        /// Set to null whenever a color variable or a real color category is chosen;
        /// HasValidColorByRange needs it non-null and different from RangeDouble.DefaultRange.
        /// </summary>
        private RangeDouble _colorByValueRange;

        private RangeDouble _sizeByValueRange;

        /// <summary>
        /// Replaced by an empty list each time ColorByCategory changes; ColorByEntityLegendItems
        /// adds its items in this order.
        /// </summary>
        private List<EntityViewModel> _coloredByEntities;

        /// <summary>
        /// Each entry pairs an entity with the point shape drawn for it; ShapeByEntityLegendItems
        /// turns each pair into a ShapeNameViewModel.
        /// </summary>
        private List<Tuple<Entity, OfmPointType>> _shapedByEntities;

        public readonly Dimensions Dimensions;

        /// <summary>
        /// The scale instance currently subscribed to ScaleOnPropertyChanged, kept so the
        /// ColorScale setter can unsubscribe it before switching.
        /// </summary>
        private OfmColorScale colorScale;

        /// <summary>
        /// Unlike the color scale, the size scale lives only in this field and is not stored on the
        /// model.
        /// </summary>
        private SizeScale sizeScale;

        /// <summary>
        /// Holds the None VM.
        /// </summary>
        private readonly EntityIdentifierViewModel _noneCategory;

        public DimensionsViewModel(Dimensions dimensions)
            : base(dimensions, false)
        {
            // Created before any selection is set, because RefreshCategories puts this same
            // instance at the top of the category list and the none check compares against it.
            this._noneCategory = new EntityIdentifierViewModel(NoneIdentifier);
            this.Dimensions = dimensions;
            this.DataPropertyNames = new List<string>
            {
                "ColorByVariable",
                "ColorByCategory",
                "ShapeByCategory",
                "SizeByVariable",
                "OfmColorScale",
                "IsSizeByVariableEnabled",
                "SizeScale",
                "IsColorByEntityEnabled",
                "IsShapeByEntityEnabled",
                "IsColorByVariableEnabled",
                "MinSize",
                "MaxSize",
                "DIMENSIONS_PROPERTYNAME"
            };
            // Without a workspace facade the constructor stops here, leaving the category and
            // variable selections, the color scale subscription and all four commands null, and
            // the shared lists unloaded.
            if (this.WorkspaceService == null)
            {
                return;
            }

            // The setters write each selection back to the model: a category as its
            // EntityIdentifier, a variable as its name, with the matching value range cleared.
            this.ColorByCategory = new EntityIdentifierViewModel(dimensions.ColorByCategory);
            this.ShapeByCategory = new EntityIdentifierViewModel(dimensions.ShapeByCategory);
            this.SizeByVariable = new ContainerVariableViewModel(dimensions.SizeByContainerVariable);
            this.SizeByVariable.PropertyChanged += this.SizeByVariableOnPropertyChanged;
            this.ColorByVariable = new ContainerVariableViewModel(dimensions.ColorByContainerVariable);
            this.ColorByVariable.PropertyChanged += this.ColorByVariableOnPropertyChanged;

            // Reads the model's scale; if it has none, the setter creates one with 50, stores it
            // on the model and subscribes to it.
            if (this.ColorScale == null)
            {
                this.ColorScale = new OfmColorScale(50);
            }

            // The scale's variable color follows the line color of the color-by variable.
            this.ColorScale.VariableColor = this.ColorByVariable.SeriesLineColor.ToOfmColor();

            // Reached with the field still null only when the model already had a scale, so that
            // existing scale gets its subscription here.
            if (this.colorScale == null)
            {
                this.colorScale = this.ColorScale;
                if (this.colorScale != null)
                {
                    this.colorScale.PropertyChanged += this.ScaleOnPropertyChanged;
                }
            }

            // Runs after the variable view models exist, since the Add commands update them in
            // place.
            this.PrepareCommands();

            // RefreshCategories also reassigns ColorByCategory from the model, so it runs only
            // when the shared category list is still empty.
            if (_variables == null || _variables.Count == 0)
            {
                this.RefreshVariables();
            }

            if (_categories == null || _categories.Count == 0)
            {
                this.RefreshCategories();
            }
        }

        private void SizeByVariableOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private void ColorByVariableOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Each command expects a VariableSelectorViewModel as its parameter and ignores anything
        /// else. The Open commands clear the selector's current selection, and the Add commands
        /// apply its first selected variable.
        /// </summary>
        private void PrepareCommands()
        {
            this.OpenColorByVariableCommand =
     new RelayCommand(
          x =>
          {
              if (!(x is VariableSelectorViewModel variableSelector))
              {
                  return;
              }

              variableSelector.ClearSelectedVariables();
          });

            this.OpenSizeByVariableCommand =
    new RelayCommand(
         x =>
         {
             if (!(x is VariableSelectorViewModel variableSelector))
             {
                 return;
             }

             variableSelector.ClearSelectedVariables();
         });

            this.AddColorByVariableCommand =
     new RelayCommand(
          x =>
          {
              if (!(x is VariableSelectorViewModel variableSelector))
              {
                  return;
              }

              // An empty selection keeps the current variable.
              if (!variableSelector.SelectedVariables.Any())
              {
                  return;
              }

              if (this.ColorByVariable != null)
              {
                  // Updates the existing view model in place instead of assigning a new one, so
                  // the ColorByVariable setter does not run: Dimensions.ColorByVariableName and
                  // ColorByValueRange are not touched here.
                  this.ColorByVariable.Update(variableSelector.SelectedVariables.FirstOrDefault());
                  this.OnPropertyChanged("IsColorByVariableEnabled");
                  this.OnPropertyChanged("ColorByVariable");
              }

              // Once a valid color variable is set, the category switches to the shared None,
              // which resets ColoredByEntities and writes the None identifier to the model.
              if (this.ColorByVariable.IsValid())
              {
                  this.ColorByCategory = this._noneCategory;
              }
          });

            this.AddSizeByVariableCommand =
     new RelayCommand(
          x =>
          {
              if (!(x is VariableSelectorViewModel variableSelector))
              {
                  return;
              }

              if (!variableSelector.SelectedVariables.Any())
              {
                  return;
              }

              if (this.SizeByVariable != null)
              {
                  // Updated in place like the color variable, so the model's SizeByVariableName
                  // and SizeByValueRange are not changed here.
                  this.SizeByVariable.Update(variableSelector.SelectedVariables.FirstOrDefault());
                  this.OnPropertyChanged("IsSizeByVariableEnabled");
                  this.OnPropertyChanged("SizeByVariable");
              }
          });
        }

        /// <summary>
        /// Plain flag with change notification.
        /// </summary>
        public bool ReloadVariableList
        {
            get
            {
                return this.reloadVariableListBackingField;
            }

            set
            {
                this.reloadVariableListBackingField = value;
                this.OnPropertyChanged("ReloadVariableList");
            }
        }

        public ICommand AddColorByVariableCommand { get; set; }

        public ICommand OpenColorByVariableCommand { get; set; }

        public ICommand AddSizeByVariableCommand { get; set; }

        public ICommand OpenSizeByVariableCommand { get; set; }

        public List<ContainerVariableViewModel> Variables
        {
            get
            {
                return _variables;
            }

            set
            {
                _variables = value;
                this.OnPropertyChanged("Variables");
            }
        }

        public List<EntityIdentifierViewModel> Categories
        {
            get
            {
                return _categories;
            }

            set
            {
                _categories = value;
                this.OnPropertyChanged("Categories");
            }
        }

        /// <summary>
        /// Stored through the base class GetValue/SetValue. A non-null value writes its name to the
        /// model and clears the size range before it is stored; null is stored without touching the
        /// model. IsSizeByVariableEnabled is raised in both cases.
        /// </summary>
        public ContainerVariableViewModel SizeByVariable
        {
            get
            {
                return this.GetValue<ContainerVariableViewModel>();
            }
            set
            {
                if (value != null)
                {
                    this.Dimensions.SizeByVariableName = value.VariableName;
                    this.SizeByValueRange = null;
                }

                this.SetValue(value);
                this.OnPropertyChanged("IsSizeByVariableEnabled");
            }
        }

        /// <summary>
        /// Raises the SizeByVariable notification without replacing the value, for changes made
        /// inside the existing view model.
        /// </summary>
        public void TriggerSizeByVariableOnPropertyNotify()
        {
            this.OnPropertyChanged("SizeByVariable");
        }

        public ContainerVariableViewModel ColorByVariable
        {
            get
            {
                return this.GetValue<ContainerVariableViewModel>();
            }

            set
            {
                if (value != null)
                {
                    this.Dimensions.ColorByVariableName = value.VariableName;
                    this.ColorByValueRange = null;
                }

                this.SetValue(value);
                this.OnPropertyChanged("IsColorByVariableEnabled");
            }
        }

        /// <summary>
        /// Assigning a different value resets the colored entities and, when non-null, writes the
        /// model's category (null if OfmModel is not an EntityIdentifier). A real category also
        /// clears a valid color variable and the color range. For example, picking "Field" while a
        /// color variable is set leaves IsColorByVariableEnabled false. Null skips the model write,
        /// so the model keeps its previous category.
        /// </summary>
        public EntityIdentifierViewModel ColorByCategory
        {
            get { return this._colorByCategory; }
            set
            {
                if (!Equals(this._colorByCategory, value))
                {
                    this._colorByCategory = value;
                    this.ColoredByEntities = new List<EntityViewModel>();
                    if (this._colorByCategory != null)
                    {
                        this.Dimensions.ColorByCategory = this._colorByCategory.OfmModel as EntityIdentifier;
                    }

                    if (this._colorByCategory != null && !this._colorByCategory.IsNone())
                    {
                        if (this.ColorByVariable.IsValid())
                        {
                            this.ColorByVariable?.Clear();
                            this.OnPropertyChanged("IsColorByVariableEnabled");
                        }

                        this.ColorByValueRange = null;
                    }

                    this.OnPropertyChanged("IsColorByEntityEnabled");
                    this.OnPropertyChanged("ColorByCategory");
                }
            }
        }

        /// <summary>
        /// Unlike the color category, this does not interact with any variable selection; it only
        /// resets the shaped entities and updates the model.
        /// </summary>
        public EntityIdentifierViewModel ShapeByCategory
        {
            get { return this._shapeByCategory; }
            set
            {
                if (!Equals(this._shapeByCategory, value))
                {
                    this._shapeByCategory = value;
                    this.ShapedByEntities = new List<Tuple<Entity, OfmPointType>>();
                    if (this._shapeByCategory != null)
                    {
                        this.Dimensions.ShapeByCategory = this._shapeByCategory.OfmModel as EntityIdentifier;
                    }

                    this.OnPropertyChanged("IsShapeByEntityEnabled");
                    this.OnPropertyChanged("ShapeByCategory");
                }
            }
        }

        private IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// True only when a color variable is enabled and a non-default range has been assigned
        /// since the last selection reset it to null.
        /// </summary>
        public bool HasValidColorByRange => this.IsColorByVariableEnabled && this._colorByValueRange != null && this._colorByValueRange != RangeDouble.DefaultRange;

        public RangeDouble ColorByValueRange
        {
            get { return this._colorByValueRange; }
            set
            {
                // Equal values return early, so neither the Set notification nor
                // HasValidColorByRange is raised.
                if (this._colorByValueRange == value)
                {
                    return;
                }

                this.Set(ref this._colorByValueRange, value);
                this.OnPropertyChanged("HasValidColorByRange");
            }
        }

        public bool HasValidSizeByRange => this.IsSizeByVariableEnabled && this._sizeByValueRange != null && this._sizeByValueRange != RangeDouble.DefaultRange;

        public bool HasValidShapeByCategory => this._shapeByCategory != null;

        public RangeDouble SizeByValueRange
        {
            get
            {
                return this._sizeByValueRange;
            }
            set
            {
                if (this._sizeByValueRange == value)
                {
                    return;
                }

                this.Set(ref this._sizeByValueRange, value);
                this.OnPropertyChanged("HasValidSizeByRange");
            }
        }

        /// <summary>
        /// A new list with the same entity names in the same order is ignored, and the old list
        /// instance is kept.
        /// </summary>
        public List<EntityViewModel> ColoredByEntities
        {
            get
            {
                return this._coloredByEntities;
            }

            set
            {
                if (this.isListTheSame(this._coloredByEntities, value))
                {
                    return;
                }

                this.Set(ref this._coloredByEntities, value);
            }
        }

        /// <summary>
        /// Counts are compared through null propagation, so null against an empty list differs. Two
        /// null lists pass the count check but return false, so the setter still runs. Otherwise
        /// names are compared by position: ["A","B"] against ["B","A"] is false, and two empty
        /// lists are the same.
        /// </summary>
        private bool isListTheSame(List<EntityViewModel> list1, List<EntityViewModel> list2)
        {
            if (list1?.Count != list2?.Count)
            {
                return false;
            }

            if (list1 == null)
            {
                return false;
            }

            for (var i = 0; i < list1.Count; i++)
            {
                if (list1[i].Name != list2[i].Name)
                {
                    return false;
                }
            }

            return true;
        }

        public List<Tuple<Entity, OfmPointType>> ShapedByEntities
        {
            get
            {
                return this._shapedByEntities;
            }

            set
            {
                // No sameness check here; every assignment goes through Set.
                this.Set(ref this._shapedByEntities, value);
            }
        }

        /// <summary>
        /// Stored on the model; the notification goes out for MinSize, the value a chart reads.
        /// </summary>
        public bool IsDefaultMinSize
        {
            get { return this.Dimensions.IsDefaultMinSize; }
            set
            {
                if (this.Dimensions.IsDefaultMinSize == value)
                {
                    return;
                }

                this.Dimensions.IsDefaultMinSize = value;
                this.OnPropertyChanged("MinSize");
            }
        }

        public double CustomMinSize
        {
            get { return this.Dimensions.CustomMinSize; }
            set
            {
                // Compared with the IsEqual extension, not ==, so a value IsEqual treats as equal
                // is neither stored nor notified.
                if (this.Dimensions.CustomMinSize.IsEqual(value))
                {
                    return;
                }

                this.Dimensions.CustomMinSize = value;
                this.OnPropertyChanged("MinSize");
            }
        }

        public double DefaultMinSize
        {
            get { return this.Dimensions.DefaultMinSize; }
            set
            {
                if (this.Dimensions.DefaultMinSize.IsEqual(value))
                {
                    return;
                }

                this.Dimensions.DefaultMinSize = value;
                this.OnPropertyChanged("MinSize");
            }
        }

        /// <summary>
        /// For example, with IsDefaultMinSize true, DefaultMinSize 5 and CustomMinSize 12, MinSize
        /// is 5; turning the flag off makes it 12.
        /// </summary>
        public double MinSize => this.IsDefaultMinSize ? this.DefaultMinSize : this.CustomMinSize;

        public bool IsDefaultMaxSize
        {
            get { return this.Dimensions.IsDefaultMaxSize; }
            set
            {
                if (this.Dimensions.IsDefaultMaxSize == value)
                {
                    return;
                }

                // Same pattern as the minimum: the model holds the values and only MaxSize is
                // announced.
                this.Dimensions.IsDefaultMaxSize = value;
                this.OnPropertyChanged("MaxSize");
            }
        }

        public double CustomMaxSize
        {
            get { return this.Dimensions.CustomMaxSize; }
            set
            {
                if (this.Dimensions.CustomMaxSize.IsEqual(value))
                {
                    return;
                }

                this.Dimensions.CustomMaxSize = value;
                this.OnPropertyChanged("MaxSize");
            }
        }

        public double DefaultMaxSize
        {
            get { return this.Dimensions.DefaultMaxSize; }
            set
            {
                if (this.Dimensions.DefaultMaxSize.IsEqual(value))
                {
                    return;
                }

                this.Dimensions.DefaultMaxSize = value;
                this.OnPropertyChanged("MaxSize");
            }
        }

        /// <summary>
        /// Picks the default or custom maximum the same way MinSize picks its value.
        /// </summary>
        public double MaxSize => this.IsDefaultMaxSize ? this.DefaultMaxSize : this.CustomMaxSize;

        /// <summary>
        /// The getter reads the model, and the setter moves the subscription from the tracked old
        /// scale to the new one while storing the new one on the model.
        /// </summary>
        public OfmColorScale ColorScale
        {
            get { return this.Dimensions.ColorScale; }
            set
            {
                if (this.colorScale != null)
                {
                    this.colorScale.PropertyChanged -= this.ScaleOnPropertyChanged;
                }

                this.Dimensions.ColorScale = value;
                this.OnPropertyChanged("ColorScale");
                this.colorScale = value;
                if (this.colorScale != null)
                {
                    this.colorScale.PropertyChanged += this.ScaleOnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Re-raises the scale's property name as a change on this view model, so bindings here see
        /// scale properties change too.
        /// </summary>
        private void ScaleOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// The old scale is unsubscribed before the swap so it stops forwarding changes.
        /// </summary>
        public SizeScale SizeScale
        {
            get { return this.sizeScale; }
            set
            {
                if (this.sizeScale != null)
                {
                    this.sizeScale.PropertyChanged -= this.ScaleOnPropertyChanged;
                }

                this.sizeScale = value;
                this.OnPropertyChanged("SizeScale");
                if (this.sizeScale != null)
                {
                    this.sizeScale.PropertyChanged += this.ScaleOnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// A variable counts as unset when IsValid is false.
        /// </summary>
        private bool IsNullVariableViewModel(ContainerVariableViewModel variableViewModel)
        {
            return !variableViewModel.IsValid();
        }

        /// <summary>
        /// A category counts as none when it is null, equals the shared None view model, or has the
        /// value name "None".
        /// </summary>
        private bool IsNullEntityIdentifierViewModel(EntityIdentifierViewModel entityIdentifierviewModel)
        {
            return entityIdentifierviewModel == null || Equals(entityIdentifierviewModel, this._noneCategory)
                                                     || entityIdentifierviewModel.CategoryValueName == "None";
        }

        public bool IsColorByEntityEnabled => !this.IsNullEntityIdentifierViewModel(this.ColorByCategory);

        public bool IsShapeByEntityEnabled => !this.IsNullEntityIdentifierViewModel(this.ShapeByCategory);

        public bool IsColorByVariableEnabled => !this.IsNullVariableViewModel(this.ColorByVariable);

        public bool IsSizeByVariableEnabled => !this.IsNullVariableViewModel(this.SizeByVariable);

        /// <summary>
        /// One flag per dimension in a fixed order; for example, coloring by category alone gives
        /// "True|False|False|False".
        /// </summary>
        public string StateDescriptor => $"{this.IsColorByEntityEnabled}|{this.IsShapeByEntityEnabled}|{this.IsColorByVariableEnabled}|{this.IsSizeByVariableEnabled}";

        /// <summary>
        /// Refresh all properties that depend on WorkspaceFacade
        /// </summary>
        public void RefreshVariables()
        {
            // The list holds the workspace's numeric variables with its None variable inserted at
            // index 0, and the insert happens after the Variables notification.
            this.Variables =
                this.WorkspaceService.GetNumericVariables().Select(x => new ContainerVariableViewModel(x))
                    .ToList();

            this.Variables.Insert(0, new ContainerVariableViewModel(this.WorkspaceService.GetNoneVariable()));

            // Both selections are announced again after the list is rebuilt.
            this.OnPropertyChanged("SizeByVariable");
            this.OnPropertyChanged("ColorByVariable");
        }

        public void RefreshCategories()
        {
            // Clearing first makes the next assignment pass the setter's Equals check even when
            // the new view model equals the current one, so the entity reset and model write still
            // run. The null step itself leaves the model alone.
            this.ColorByCategory = null;
            this.ColorByCategory = new EntityIdentifierViewModel(((Dimensions)this.OfmModel).ColorByCategory);
            // Each workspace category is paired with its filter type, and that type's ToString
            // becomes the identifier's CategoryTypeName.
            this.Categories = this.WorkspaceService.GetCategories()
                .Select(category => new { category, categoryType = this.WorkspaceService.GetCategoryFilterType(category) })
                .Select(a => new EntityIdentifierViewModel(new EntityIdentifier { CategoryValueName = a.category, CategoryTypeName = a.categoryType.ToString() }))
                .ToList();

            // The shared None instance goes first, so picking it from the list equals
            // _noneCategory.
            this.Categories.Insert(0, this._noneCategory);
        }

        protected override void PopulateModelToViewModel()
        {
        }

        protected override void PopulateVmToModelTranslationDictionary()
        {
        }

        /// <summary>
        /// Any object that is not a DimensionsViewModel is unequal; otherwise equality is decided
        /// by the == operator.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as DimensionsViewModel;
            return this.Equals(item);
        }

        public bool Equals(DimensionsViewModel item)
        {
            if (item == null)
            {
                return false;
            }

            return this == item;
        }

        /// <summary>
        /// The same reference is equal and a null operand is not. A null selection on either side
        /// makes them unequal. Otherwise categories are compared with Equals and variables only by
        /// VariableName, so two instances both sizing by a variable of the same name match even if
        /// the variable view models differ.
        /// </summary>
        public static bool operator ==(DimensionsViewModel item1, DimensionsViewModel item2)
        {
            if (ReferenceEquals(item1, item2))
            {
                return true;
            }

            if (ReferenceEquals(item1, null) || ReferenceEquals(item2, null))
            {
                return false;
            }

            if (item1.ColorByCategory == null || item1.ColorByVariable == null || item1.ShapeByCategory == null || item1.SizeByVariable == null)
            {
                return false;
            }

            if (item2.ColorByCategory == null || item2.ColorByVariable == null || item2.ShapeByCategory == null || item2.SizeByVariable == null)
            {
                return false;
            }

            return item1.ColorByCategory.Equals(item2.ColorByCategory) && item1.ShapeByCategory.Equals(item2.ShapeByCategory) &&
                   item1.ColorByVariable.VariableName.Equals(item2.ColorByVariable.VariableName) && item1.SizeByVariable.VariableName.Equals(item2.SizeByVariable.VariableName);
        }

        public static bool operator !=(DimensionsViewModel a, DimensionsViewModel b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Combines the four selection view models themselves through Tuple hashing.
        /// </summary>
        public override int GetHashCode()
        {
            return Tuple.Create(this.ColorByCategory, this.ShapeByCategory, this.ColorByVariable,
                this.SizeByVariable).GetHashCode();
        }

        /// <summary>
        /// Returns null when color by category is off. Otherwise, for example, category "Field"
        /// with uniqueName "chart1" gives title "Color - Field" and key "Color - Field|chart1",
        /// with one item per colored entity.
        /// </summary>
        public LegendSubTitle ColorByEntityLegendItems(string uniqueName)
        {
            if (!this.IsColorByEntityEnabled)
            {
                return null;
            }

            var title = "Color - " + this.ColorByCategory.CategoryValueName;
            var legendSubTitle = new LegendSubTitle(title, $"{title}|{uniqueName}");
            foreach (var item in this.ColoredByEntities)
            {
                legendSubTitle.AddItem(item);
            }

            return legendSubTitle;
        }

        /// <summary>
        /// Each entity and shape pair becomes a ShapeNameViewModel with that shape and the entity's
        /// name.
        /// </summary>
        public LegendSubTitle ShapeByEntityLegendItems(string uniqueName)
        {
            if (!this.IsShapeByEntityEnabled)
            {
                return null;
            }

            var title = "Shape - " + this.ShapeByCategory.CategoryValueName;
            var legendSubTitle = new LegendSubTitle(title, $"{title}|{uniqueName}");
            foreach (var item in this.ShapedByEntities)
            {
                var shapeNameViewModel = new ShapeNameViewModel(item.Item2, item.Item1.Name);
                legendSubTitle.AddItem(shapeNameViewModel);
            }

            return legendSubTitle;
        }

        /// <summary>
        /// One SizeByVariableModel item describes the whole size scale, built from this view model
        /// and the analysis.
        /// </summary>
        public LegendSubTitle SizeByVariableLegendItems(Analysis analysis, string uniqueName, VariableNameType nameType)
        {
            if (!this.IsSizeByVariableEnabled)
            {
                return null;
            }

            var title = "Size - " + this.SizeByVariable.LegendName(nameType);
            var legendSubTitle = new LegendSubTitle(title, $"{title}|{uniqueName}");
            var sizeByVariableLegendItem = new SizeByVariableModel(this, analysis, nameType);

            legendSubTitle.AddItem(sizeByVariableLegendItem);
            return legendSubTitle;
        }

        /// <summary>
        /// Like the size legend, this holds a single model item built from this view model and the
        /// analysis.
        /// </summary>
        public LegendSubTitle ColorByVariableLegendItems(Analysis analysis, string uniqueName, VariableNameType nameType)
        {
            if (!this.IsColorByVariableEnabled)
            {
                return null;
            }

            var title = "Color - " + this.ColorByVariable.LegendName(nameType);
            var legendSubTitle = new LegendSubTitle(title, $"{title}|{uniqueName}");
            var colorByVariableLegendItem = new ColorByVariableModel(this, analysis, nameType);

            legendSubTitle.AddItem(colorByVariableLegendItem);
            return legendSubTitle;
        }

        /// <summary>
        /// Checked in order: color by category wins and returns null. With no size variable, or
        /// with a color variable, this returns the plain color variable legend, which is itself
        /// null if color by variable is off. Only size on with color off reaches the end: a color
        /// legend titled with the size variable's name whose item is built from the passed variable
        /// view model.
        /// </summary>
        public LegendSubTitle ColorBySizeVariableLegendItems(Analysis analysis, string uniqueName, ContainerVariableViewModel variableViewModel, VariableNameType nameType)
        {
            if (this.IsColorByEntityEnabled)
            {
                return null;
            }

            if (!this.IsSizeByVariableEnabled)
            {
                return this.ColorByVariableLegendItems(analysis, uniqueName, nameType);
            }

            if (this.IsColorByVariableEnabled)
            {
                return this.ColorByVariableLegendItems(analysis, uniqueName, nameType);
            }

            var title = "Color - " + this.SizeByVariable.LegendName(nameType);
            var legendSubTitle = new LegendSubTitle(title, $"{title}|{uniqueName}");
            var colorByVariableLegendItem = new ColorByVariableModel(this, analysis, variableViewModel, nameType);

            legendSubTitle.AddItem(colorByVariableLegendItem);
            return legendSubTitle;
        }
    }
}

using System.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Series;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
	/// <summary>
	/// The OfmCurveContainer is the top-level entity within the Charts module for allowing the user to create a chart. It contains a
	/// list of considered curves and a ContainerVariable which can represent a single or composite domain 
	/// (actual or pseodu-time) depending on the type of chart being used.
	/// </summary>
	public class OfmCurveContainer : AnalysisProperty<OfmCurveContainer>
	{
        #region Public Properties
        /// <summary>
        /// OfmCategoryEntityId that this symbol sits under in the category viewer
        /// </summary>
        public EntityIdentifier SplitByCategory
		{
			// Every property is stored through the AnalysisProperty base's GetPropertyValue and
			// SetPropertyValue, keyed by the calling member, rather than in a field.
			get => GetPropertyValue<EntityIdentifier>();
			set => SetPropertyValue(value);
		}

        /// <summary>
        /// OfmCategoryEntityId that we are plotting.
        /// </summary>
        public OfmList<EntityIdentifier> EntityIdentifiers
        {
            get => GetPropertyValue<OfmList<EntityIdentifier>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The list of OfmCurveBase within this container. There may be multiple types of curves in this list.
        /// </summary>
        public OfmList<OfmCurveBase> Curves
		{
			get => GetPropertyValue<OfmList<OfmCurveBase>>();
			set => SetPropertyValue(value);
		}

	    /// <summary>
	    /// The selected dimensions within the ChartTab (rows and/or columns) that this container covers
	    /// </summary>
	    public Dimensions Dimensions
	    {
	        get => GetPropertyValue<Dimensions>();
	        set => SetPropertyValue(value);
	    }

		/// <summary>
		/// The OfmContainerVariable that represents either the single (non-stacked charts) or composite (includes stacked charts) domain of the chart 
		/// </summary>
		public OfmContainerVariable ContainerVariable
		{
			get => GetPropertyValue<OfmContainerVariable>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// User assigned title for this container, shown in the data viewer.
		/// </summary>
		public string Title
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// Backing property for ColorDialog UI control
		/// </summary>
		public CompoundColorProperty Color
		{
			get => GetPropertyValue<CompoundColorProperty>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// User-specified flag to show or hide curve labels
		/// </summary>
		public bool ShowLabels
		{
			get => GetPropertyValue<bool>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// Backing property for LabelType ComboBox
		/// </summary>
		public OfmLabelType LabelType
		{
			get => GetPropertyValue<OfmLabelType>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// Backing property for LabelLocaiton ComboBox
		/// </summary>
		public OfmLabelLocation LabelLocation
		{
			get => GetPropertyValue<OfmLabelLocation>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// Flag to show labels using a four point spacing format, as opposed to a two point spacing format
		/// </summary>
		public bool SpaceLabels
		{
			get => GetPropertyValue<bool>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// Backing property used to determine if the container should create a BarSeries or StackSeries when the SeriesFactory is 
		/// creating the necessary series. This is derived from the name of the chart's ViewModel (the portion before ViewModel).
		/// </summary>
		public string SeriesType
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public OfmCurveContainer()
	    {
            // Start with the "None" sentinel rather than null, so IsValidSplitByCategory reports
            // that no split-by category was chosen until the user picks one.
            SplitByCategory = new EntityIdentifier { CategoryValueName = "None" };
	        // Seeded with one default EntityIdentifier rather than left empty, so a new container
	        // always holds exactly one entity entry.
	        EntityIdentifiers = new OfmList<EntityIdentifier> { new EntityIdentifier() };
            // The container starts with Dimensions built from 50.
            Dimensions = new Dimensions(50);
			ContainerVariable = new OfmContainerVariable();
			// Curves starts as an empty list, so a new container plots nothing until curves are
			// added.
			Curves = new OfmList<OfmCurveBase>();
			// Title starts empty, not null, so readers of Title can use it without a null check.
			Title = string.Empty;
			Color = new CompoundColorProperty();
            // SpaceLabels defaults to true, so new containers use the four point spacing format.
            // ShowLabels is not set and starts as false.
            SpaceLabels = true;
			// SeriesType is a free string, not an enum, so any value the series factory compares
			// against must match this spelling exactly.
			SeriesType = "Bar";  // Force default to bar chart
			LabelType = OfmLabelType.None;  // Force default to none
			LabelLocation = OfmLabelLocation.Auto;  // Force default to auto
        }

		/// <summary>
		/// Constructor accepting a single ContainerVariableViewModel to initialize the ContainerVariable property.
		/// </summary>
		/// <param name="containerVariableViewModel"></param>
		public OfmCurveContainer(ContainerVariableViewModel containerVariableViewModel) : this()
		{
			// Runs after the parameterless constructor, so ContainerVariable already exists and
			// takes its values by CopyFrom instead of being replaced. A null
			// containerVariableViewModel throws here.
			ContainerVariable.CopyFrom(containerVariableViewModel.Model);
		}

        /// <summary>
        /// Creates ApiProperties.xml file stragety builder.
        /// </summary>
        /// <param name="typeBuilder"></param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // Every property is registered with the type builder but kept out of both the
            // properties pane and the ribbon. A property added to the class needs a matching line
            // here to be registered alongside the others.
            typeBuilder.AddProperty(this, x => x.SplitByCategory).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.EntityIdentifiers).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Dimensions).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ContainerVariable).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Curves).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Title).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Color).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowLabels).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SpaceLabels).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SeriesType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LabelType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LabelLocation).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Checks if selected split by category is valid
        /// </summary>
        /// <returns>True if selection is valid, False otherwise</returns>
        public bool IsValidSplitByCategory()
        {
            // "None" is the sentinel that the default constructor puts in SplitByCategory, so it
            // counts as no choice. A null SplitByCategory, or a null or empty CategoryValueName,
            // also gives false, and the null-conditional stops a null SplitByCategory from
            // throwing.
            return !string.IsNullOrEmpty(SplitByCategory?.CategoryValueName) && SplitByCategory.CategoryValueName != "None";
        }
        #endregion
    }
}

/*
 * Describes how 3D scatter points are colored, shaped and sized: by category identifiers, by
 * variable names mirrored into container variables, and by minimum and maximum colors and sizes.
 * Each of those four bounds has a flag-plus-two-values group: an IsDefault flag with a custom
 * value and a default value. The constructor fills every group and creates the color scale and
 * both container variables. The variable-name setters depend on those container variables already
 * existing. CreateOfmType registers all nineteen properties, each hidden from the properties pane
 * and the ribbon.
 */
using System;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Helpers;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Used to describe Color and Size dimensions in 3DScatter Charts
    /// </summary>
    public class Dimensions : AnalysisProperty<OfmType>
    {
        /// <summary>
        /// These constants seed both the Default and the Custom size, so with the initial values,
        /// flipping IsDefaultMinSize or IsDefaultMaxSize does not change the size until a custom
        /// value is assigned.
        /// </summary>
        private const Double defaultMinSize = 4;
	    private const Double defaultMaxSize = 28;

        /// <summary>
        /// The steps argument is used only to build the color scale, 50 when omitted. Every
        /// IsDefault flag starts true. Both custom colors start equal to each other.
        /// DefaultMinColor and DefaultMaxColor are not assigned here, so they hold whatever the
        /// store returns until set.
        /// </summary>
        public Dimensions(int steps=50)
        {
            ColorByCategory=new EntityIdentifier{CategoryValueName = "None"};
            ShapeByCategory = new EntityIdentifier {CategoryValueName = "None"};
            IsDefaultMinColor = true;
            IsDefaultMaxColor = true;
            IsDefaultMaxSize = true;
            IsDefaultMinSize = true;
            CustomMinSize = defaultMinSize;
	        CustomMaxSize = defaultMaxSize;
            CustomMinColor=new OfmColor(0, 255, 255, 255);
            CustomMaxColor = new OfmColor(0, 255, 255, 255);
            DefaultMinSize = defaultMinSize;
            DefaultMaxSize = defaultMaxSize;
            ColorScale = new OfmColorScale(steps);
            // Both container variables are created here, and the ColorByVariableName and
            // SizeByVariableName setters read their VariableName, so these objects must exist
            // before either setter is called.
            ColorByContainerVariable = new OfmContainerVariable();
            SizeByContainerVariable=new OfmContainerVariable();
        }

        #region Variables ...........................................................
	   
        /// <summary>
        /// Stores the name first. It copies the name into ColorByContainerVariable only when
        /// VariableHelper.IsNone reports the container's current name as none and the new value is
        /// not none. So the first real name set is copied, and a later one leaves the container's
        /// earlier name unchanged.
        /// </summary>
        public string ColorByVariableName
        {
            get => GetPropertyValue<string>();
            set
	        {
		        SetPropertyValue(value);

		        if (VariableHelper.IsNone(ColorByContainerVariable.VariableName) && !VariableHelper.IsNone(value))
			        ColorByContainerVariable.VariableName = value;
	        }
        }

	    /// <summary>
	    /// Follows the same one-time copy rule as ColorByVariableName, but targets
	    /// SizeByContainerVariable.
	    /// </summary>
	    public string SizeByVariableName
        {
            get => GetPropertyValue<string>();
            set
	        {
		        SetPropertyValue(value);

		        if (VariableHelper.IsNone(SizeByContainerVariable.VariableName) && !VariableHelper.IsNone(value))
			        SizeByContainerVariable.VariableName = value;
	        }
        }

		#endregion Variables

        #region Category ............................................................
        /// <summary>
        /// Both category identifiers start with CategoryValueName "None", set in the constructor.
        /// </summary>
        public EntityIdentifier ColorByCategory
        {
            get => GetPropertyValue<EntityIdentifier>();
            set => SetPropertyValue(value);
        }
        public EntityIdentifier ShapeByCategory
        {
            get => GetPropertyValue<EntityIdentifier>();
            set => SetPropertyValue(value);
        }
        #endregion


        #region Minimum Color .......................................................
        /// <summary>
        /// The flag and the two colors are only stored; nothing in this class chooses which color
        /// applies.
        /// </summary>
        public bool IsDefaultMinColor
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }
        public OfmColor CustomMinColor
        {
            get => GetPropertyValue<OfmColor>();
            set => SetPropertyValue(value);
        }
        public OfmColor DefaultMinColor
        {
            get => GetPropertyValue<OfmColor>();
            set => SetPropertyValue(value);
        }
        #endregion

        #region Maximum Color .......................................................
        /// <summary>
        /// Same flag-plus-two-colors layout as the minimum group; the custom color starts with the
        /// same value as CustomMinColor.
        /// </summary>
        public bool IsDefaultMaxColor
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public OfmColor CustomMaxColor
        {
            get => GetPropertyValue<OfmColor>();
            set => SetPropertyValue(value);
        }

        public OfmColor DefaultMaxColor
        {
            get => GetPropertyValue<OfmColor>();
            set => SetPropertyValue(value);
        }
        #endregion

        #region Minimum Size ........................................................
        /// <summary>
        /// Starts true, and both sizes start at defaultMinSize (4).
        /// </summary>
        public bool IsDefaultMinSize
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public double DefaultMinSize
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }
        public double CustomMinSize
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }
        #endregion


        #region Maximum Size ........................................................
        /// <summary>
        /// Starts true, and both sizes start at defaultMaxSize (28).
        /// </summary>
        public bool IsDefaultMaxSize
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }
        public double CustomMaxSize
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        public double DefaultMaxSize
        {
            get => GetPropertyValue<double>();
            set => SetPropertyValue(value);
        }

        #endregion


        /// <summary>
        /// Built in the constructor with the steps count passed to it.
        /// </summary>
        public OfmColorScale ColorScale
        {
            get => GetPropertyValue<OfmColorScale>();
            set => SetPropertyValue(value);
        }
	  
		public OfmContainerVariable ColorByContainerVariable
        {
            get => GetPropertyValue<OfmContainerVariable>();
            set => SetPropertyValue(value);
        }

        public OfmContainerVariable SizeByContainerVariable
        {
            get => GetPropertyValue<OfmContainerVariable>();
            set => SetPropertyValue(value);
        }

		/// <summary>
		/// Every property on this class appears here exactly once, so a property added later must
		/// also be registered here to reach the builder.
		/// </summary>
		protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
		{
			typeBuilder.AddProperty(this,x => x.ColorByCategory, nameof(ColorByCategory)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.ShapeByCategory, nameof(ShapeByCategory)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.ColorByVariableName, nameof(ColorByVariableName)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.SizeByVariableName, nameof(SizeByVariableName)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultMinColor, nameof(IsDefaultMinColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomMinColor, nameof(CustomMinColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.DefaultMinColor, nameof(DefaultMinColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultMaxColor, nameof(IsDefaultMaxColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomMaxColor, nameof(CustomMaxColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.DefaultMaxColor, nameof(DefaultMaxColor)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultMinSize, nameof(IsDefaultMinSize)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomMinSize, nameof(CustomMinSize)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.DefaultMinSize, nameof(DefaultMinSize)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultMaxSize, nameof(IsDefaultMaxSize)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomMaxSize, nameof(CustomMaxSize)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.DefaultMaxSize, nameof(DefaultMaxSize)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.ColorScale, nameof(ColorScale)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.ColorByContainerVariable, nameof(ColorByContainerVariable)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.SizeByContainerVariable, nameof(SizeByContainerVariable)).SetShowInPropertiesPane(false).SetShowInRibbon(false);
		}
	}
}

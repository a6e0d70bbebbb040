/*
 * Holds the settings for a group of curves: the category to split by, a list of entity
 * identifiers, the curves themselves, dimensions, a container variable, a title, a colour, two
 * label flags and a series type. Each property is stored through the base class's GetPropertyValue
 * and SetPropertyValue, and the constructor seeds the defaults. CreateOfmType registers all ten
 * properties for the properties pane and the ribbon. IsValidSplitByCategory lets callers tell
 * whether a real split category has been chosen, treating a null or empty name, or the
 * constructor's "None" placeholder, as no split.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class CurveContainerModelx : AnalysisProperty<CurveContainerModelx>
    {
        /// <summary>
        /// A CategoryValueName of "None" marks that no split is chosen, which
        /// IsValidSplitByCategory relies on.
        /// </summary>
        public EntityIdentifier SplitByCategory
        {
            get => GetPropertyValue<EntityIdentifier>();
            set => SetPropertyValue(value);
        }
        
        public OfmList<EntityIdentifier> EntityIdentifiers
        {
            get => GetPropertyValue<OfmList<EntityIdentifier>>();
            set => SetPropertyValue(value);
        }

        public OfmList<OfmCurveBase> Curves
        {
            get => GetPropertyValue<OfmList<OfmCurveBase>>();
            set=> SetPropertyValue(value);
        }
        public Dimensions Dimensions
        {
            get => GetPropertyValue<Dimensions>(); 
            set => SetPropertyValue(value); 
        }
        public OfmContainerVariable ContainerVariable 
        {
            get => GetPropertyValue<OfmContainerVariable>();
            set => SetPropertyValue(value);
        }

        public string Title
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public CompoundColorProperty Color
        {
            get => GetPropertyValue<CompoundColorProperty>();
            set => SetPropertyValue(value);
        }

        public bool ShowLabels
        {
            get => GetPropertyValue<bool>(); 
            set => SetPropertyValue(value);
        }
        public bool SpaceLabels
        {
            get => GetPropertyValue<bool>(); 
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Free text; it defaults to "Bar" and is not checked against other values here.
        /// </summary>
        public string SeriesType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The entity list starts with one empty EntityIdentifier rather than being empty, and
        /// Dimensions is built with 50. ShowLabels is left unassigned, while SpaceLabels starts
        /// true.
        /// </summary>
        public CurveContainerModelx()
        {
            SplitByCategory = new EntityIdentifier { CategoryValueName = "None" };
            EntityIdentifiers = new OfmList<EntityIdentifier> { new EntityIdentifier() };
            Dimensions = new Dimensions(50);
            ContainerVariable = new OfmContainerVariable();
            Curves = new OfmList<OfmCurveBase>();
            Title = string.Empty;
            Color = new CompoundColorProperty();
            SpaceLabels = true;
			SeriesType = "Bar";
        }

        /// <summary>
        /// Registration order differs from declaration order, since Curves comes after
        /// ContainerVariable. Each property still gets both the pane and ribbon flags.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.SplitByCategory).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.EntityIdentifiers).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Dimensions).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ContainerVariable).SetShowInPropertiesPane().SetShowInRibbon();

            typeBuilder.AddProperty(this, x => x.Curves).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Title).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Color).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.ShowLabels).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.SpaceLabels).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.SeriesType).SetShowInPropertiesPane().SetShowInRibbon();
        }

        /// <summary>
        /// Returns false for a null SplitByCategory, a null or empty name, or the literal "None".
        /// For example, CategoryValueName "Region" gives true, while the constructor's default
        /// gives false. When SplitByCategory is null, the null-conditional yields null and
        /// IsNullOrEmpty treats it as empty. That means the second, unguarded access runs only when
        /// the object is non-null.
        /// </summary>
        public bool IsValidSplitByCategory()
        {
            return !string.IsNullOrEmpty(SplitByCategory?.CategoryValueName) && SplitByCategory.CategoryValueName != "None";
        }
    }	
}

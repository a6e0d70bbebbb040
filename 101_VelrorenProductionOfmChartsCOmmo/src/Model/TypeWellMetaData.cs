/*
 * Holds descriptive metadata for a type well: an identifier, an author, a creation date stored as
 * a double, a category, a normalization label and eight free-text comment slots. Each property
 * reads and writes through the AnalysisProperty base's GetPropertyValue and SetPropertyValue,
 * keyed by a string that repeats the property's own name. The DefaultSetup attribute on each
 * property gives its default and sets HasPropertyChanged. CreateOfmType then hands all thirteen
 * properties to the OfmTypeBuilder, marking each for the properties pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Testing.Attributes;


namespace Velroren.Production.Ofm.Charts.Common.Model
{
    public class TypeWellMetaData : AnalysisProperty<TypeWellMetaData>
    {
        /// <summary>
        /// Zero here is the attribute default for CreatedDate; it has to be a const because
        /// attribute arguments must be compile-time constants.
        /// </summary>
        private const double NullDate = 0;

        /// <summary>
        /// Both assignments go through the property setters, so they land in the base store just
        /// like later changes. Normalization therefore starts as "None" rather than the empty
        /// string its attribute declares.
        /// </summary>
        public TypeWellMetaData()
        {
            TypeWellIdentifier = new TypeWellIdentifier();
            Normalization = "None";
        }

        /// <summary>
        /// The string key in the getter and setter is typed out by hand and matches the property
        /// name; a rename must change both together, or the property will no longer pair with its
        /// own key.
        /// </summary>
        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public TypeWellIdentifier TypeWellIdentifier
        {
            get 
            {
                return GetPropertyValue<TypeWellIdentifier>("TypeWellIdentifier");
            }
            set
            {
                SetPropertyValue(value, "TypeWellIdentifier");
            }
        }


        [DefaultSetup(Default = "", HasPropertyChanged = true)]
        public string CreatedBy
        {
            get { return GetPropertyValue<string>("CreatedBy"); }
            set { SetPropertyValue(value, "CreatedBy"); }
        }

        /// <summary>
        /// The date is a plain double, not a DateTime, so its default is the number NullDate (0)
        /// rather than a date value.
        /// </summary>
        [DefaultSetup(Default = NullDate, HasPropertyChanged = true)]
        public double CreatedDate
        {
            get { return GetPropertyValue<double>("CreatedDate"); }
            set { SetPropertyValue(value, "CreatedDate");}
        }

        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string Category
        {
            get { return GetPropertyValue<string>("Category"); }
            set { SetPropertyValue(value, "Category"); }
        }

        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string Normalization 
        {
            get { return GetPropertyValue<string>("Normalization"); }
            set { SetPropertyValue(value, "Normalization"); }
        }

        
        /// <summary>
        /// The eight comment slots are separate string properties. Adding another one takes a new
        /// property here plus its own AddProperty line in CreateOfmType.
        /// </summary>
        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string TypeWellComments1  
        {
            get { return GetPropertyValue<string>("TypeWellComments1"); }
            set { SetPropertyValue(value, "TypeWellComments1"); }
        }


        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string TypeWellComments2 
        {
            get { return GetPropertyValue<string>("TypeWellComments2"); }
            set { SetPropertyValue(value, "TypeWellComments2"); }
        }


        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string TypeWellComments3 
        {
            get { return GetPropertyValue<string>("TypeWellComments3"); }
            set { SetPropertyValue(value, "TypeWellComments3"); }
        }


        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string TypeWellComments4  
        {
            get { return GetPropertyValue<string>("TypeWellComments4"); }
            set { SetPropertyValue(value, "TypeWellComments4"); }
        }


        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string TypeWellComments5 
        {
            get { return GetPropertyValue<string>("TypeWellComments5"); }
            set { SetPropertyValue(value, "TypeWellComments5"); }
        }


        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string TypeWellComments6
        {
            get { return GetPropertyValue<string>("TypeWellComments6"); }
            set { SetPropertyValue(value, "TypeWellComments6"); }
        }


        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string TypeWellComments7 
        {
            get { return GetPropertyValue<string>("TypeWellComments7"); }
            set { SetPropertyValue(value, "TypeWellComments7"); }
        }


        [DefaultSetup(Default="", HasPropertyChanged = true)]
        public string TypeWellComments8 
        {
            get { return GetPropertyValue<string>("TypeWellComments8"); }
            set { SetPropertyValue(value, "TypeWellComments8"); }
        }

        /// <summary>
        /// Registers thirteen properties, each chained with SetShowInPropertiesPane and
        /// SetShowInRibbon. A property declared above but left out of this method is not added to
        /// the builder, so it gets neither flag.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.TypeWellIdentifier).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Category).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TypeWellComments1).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TypeWellComments2).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TypeWellComments3).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TypeWellComments4).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TypeWellComments5).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TypeWellComments6).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TypeWellComments7).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.TypeWellComments8).SetShowInPropertiesPane().SetShowInRibbon();

            // The author, date and normalization fields are added after the comment slots; the
            // calls reach the builder in the order written here.
            typeBuilder.AddProperty(this, x => x.CreatedBy).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.CreatedDate).SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty(this, x => x.Normalization).SetShowInPropertiesPane().SetShowInRibbon();


        }
    }
}

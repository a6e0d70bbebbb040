/*
 * Holds the stored settings of the CDF chart as an OfmGraph: axes, legend, annotation lists,
 * whether the secondary Y axis is visible, and a bin count. Each property reads and writes its
 * value through GetPropertyValue and SetPropertyValue under a string key equal to its own name.
 * CreateOfmType registers every one of these properties with the type builder under the same names
 * and hides them from both the properties pane and the ribbon. The constructor fills in the
 * defaults, so a new model never starts with null axes, legend or lists.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.CdfChart.Models
{
    public class CdfModel : OfmGraph
    {
       
        /// <summary>
        /// Defaults: the primary Y axis gets "Line", the secondary gets "UnstackedBar" and starts
        /// hidden, every annotation list starts empty, and the bin count is 10.
        /// </summary>
        public CdfModel()
        {
            XAxis = new OfmXAxis();
            PrimaryYAxis = new OfmYAxis("Line");
            SecondaryYAxis = new OfmYAxis("UnstackedBar");
            Legend = new OfmLegend();
          
            TextBoxList = new OfmList<ChartTextBox>();
            CalculatedTextList = new OfmList<CalculatedVariableTextBox> ();

            ChartTableList = new OfmList<ChartTableBox>();
            ImageList = new OfmList<ChartImageBox>();
            IsSecondaryYAxisVisible = false;
            NumberOfBins = 10;
        }


        /// <summary>
        /// Gets or sets X-Axis which holds the X-variable
        /// </summary>
        public OfmXAxis XAxis
        {
            // The key string has to be the same in the getter, the setter and CreateOfmType. If
            // they differ, the getter reads a different entry from the one the setter wrote.
            get { return GetPropertyValue<OfmXAxis>("XAxis");}
            set { SetPropertyValue(value, "XAxis");}
        }

        /// <summary>
        /// Gets or sets primary Y Axis
        /// </summary>
        public OfmYAxis PrimaryYAxis
        {
            get { return GetPropertyValue<OfmYAxis>("PrimaryYAxis");}
            set { SetPropertyValue(value, "PrimaryYAxis");}
        }


        /// <summary>
        /// Gets or sets secondary Y Axis
        /// </summary>
        public OfmYAxis SecondaryYAxis
        {
            get { return GetPropertyValue<OfmYAxis>("SecondaryYAxis"); }
            set { SetPropertyValue(value, "SecondaryYAxis"); }
        }

        /// <summary>
        /// Starts false in the constructor. Like the other properties here, it is registered but
        /// hidden from the properties pane and the ribbon.
        /// </summary>
        public bool IsSecondaryYAxisVisible
        {
            get { return GetPropertyValue<bool>("IsSecondaryYAxisVisible"); }
            set { SetPropertyValue(value, "IsSecondaryYAxisVisible"); }
        }

        /// <summary>
        /// Gets or sets the legend
        /// </summary>
        public OfmLegend Legend
        {
            get { return GetPropertyValue<OfmLegend>("Legend");}
            set { SetPropertyValue(value, "Legend");}
        }

        /// <summary>
        /// The list of text annotations to be shown on the chart
        /// </summary>
        public OfmList<ChartTextBox> TextBoxList {
            get { return GetPropertyValue<OfmList<ChartTextBox>>("TextBoxList"); }
            set { SetPropertyValue(value, "TextBoxList"); }
        }

        /// <summary>
        /// The list of Table annotations to be shown on the chart
        /// </summary>
        public OfmList<ChartTableBox> ChartTableList {
            get { return GetPropertyValue<OfmList<ChartTableBox>>("ChartTableList"); }
            set { SetPropertyValue(value, "ChartTableList"); }
        }

        /// <summary>
        /// List of all calculated text variables
        /// </summary>
        public OfmList<CalculatedVariableTextBox> CalculatedTextList {
            get { return GetPropertyValue<OfmList<CalculatedVariableTextBox>>("CalculatedTextList"); }
            set { SetPropertyValue(value, "CalculatedTextList"); }
        }

        /// <summary>
        /// List of image to be displayed on the chart
        /// </summary>
        public OfmList<ChartImageBox> ImageList {
            get { return GetPropertyValue<OfmList<ChartImageBox>>("ImageList"); }
            set { SetPropertyValue(value, "ImageList"); }
        }

        /// <summary>
        /// Starts at 10. Nothing here checks the range, so zero or negative values are stored as
        /// given and reach whatever reads the bin count.
        /// </summary>
        public int NumberOfBins
        {
            get { return GetPropertyValue<int>("NumberOfBins"); }
            set { SetPropertyValue(value, "NumberOfBins"); }
        }
        /// <summary>
        /// The base registration runs first so that inherited properties are already added before
        /// this class registers its own. Each AddProperty call uses a lambda for the property and a
        /// name that matches the storage key used by the accessors.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);

            typeBuilder.AddProperty(this, x => x.XAxis, "XAxis").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PrimaryYAxis, "PrimaryYAxis").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.SecondaryYAxis, "SecondaryYAxis").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsSecondaryYAxisVisible, "IsSecondaryYAxisVisible").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TextBoxList, "TextBoxList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ChartTableList, "ChartTableList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CalculatedTextList, "CalculatedTextList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ImageList, "ImageList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Legend, "Legend").SetShowInPropertiesPane(false).SetShowInRibbon(false);
         
            // Registered like the others, hidden from both the properties pane and the ribbon.
            typeBuilder.AddProperty(this, x => x.NumberOfBins, "NumberOfBins").SetShowInPropertiesPane(false).SetShowInRibbon(false);

        }
    }
}

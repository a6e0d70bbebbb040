/*
 * Describes a category X axis whose categories are entity identifiers, storing each setting, like
 * the other chart models, as a value keyed by name through GetPropertyValue and SetPropertyValue.
 * The constructor gives each of its seven properties a default, starting the identifier list with
 * one blank entry and turning the major grid lines on. CreateOfmType registers the same seven
 * properties by their key names and hides each from the properties pane and the ribbon.
 */
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Common.Models;
using System;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// OfmCategoryXAxis
    /// </summary>
    public class OfmCategoryXAxis : AnalysisProperty<OfmCategoryXAxis>
    {
        /// <summary>
        /// Property to save and bind the list of entity identifiers
        /// </summary>
        public OfmList<EntityIdentifier> EntityIdentifiers
        {
            get
            {
                // The key "EntityIdentifiers" must stay equal in the getter, the setter and the
                // AddProperty call.
                return GetPropertyValue<OfmList<EntityIdentifier>>("EntityIdentifiers");
            }
            set
            {
                SetPropertyValue<OfmList<EntityIdentifier>>(value, "EntityIdentifiers");
            }
        }
        /// <summary>
        /// Constructor initialize default values for OfmCategoryXAxis
        /// </summary>
        public OfmCategoryXAxis()
        {
            // The list starts with one default EntityIdentifier rather than empty, so a new axis
            // already holds a single entry and a count of its identifiers gives 1, not 0.
            EntityIdentifiers = new OfmList<EntityIdentifier>() { new EntityIdentifier() };
            Title = new OfmTextBox();         
            Label = new OfmTextBox();
            IsDefaultColor = true;
            Tics = new OfmTics();
            // The orientation is stored as the enum member's name, here "Auto", so readers have to
            // parse it back into BarChartLabelOrientation.
            LabelOrientation = BarChartLabelOrientation.Auto.ToString();
            // The object initializer sets IsVisible on the new grid before the setter stores it,
            // so major grid lines start visible.
            MajorStroke = new OfmAxisGrid { IsVisible = true };
        }
        /// <summary>
        /// Ofm Type Builder
        /// </summary>
        /// <param name="typeBuilder"></param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // No call to base.CreateOfmType comes first in this override; it registers these seven
            // properties, each hidden from the properties pane and the ribbon.
            typeBuilder.AddProperty(this, x => x.EntityIdentifiers, "EntityIdentifiers").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Title, "Title").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Label, "Label").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultColor, "IsDefaultColor").SetShowInPropertiesPane(false).SetShowInRibbon(false);          
            typeBuilder.AddProperty(this, x => x.MajorStroke, "MajorStroke").SetShowInPropertiesPane(false).SetShowInRibbon(false);            
            typeBuilder.AddProperty(this, x => x.Tics, "Tics").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LabelOrientation, "LabelOrientation").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
        #region "Helper Properties"
        /// <summary>
        /// Title
        /// </summary>
        public OfmTextBox Title
        {
            get
            {
                return GetPropertyValue<OfmTextBox>("Title");
            }
            set
            {
                SetPropertyValue<OfmTextBox>(value, "Title");
            }
        }
        /// <summary>
        /// MajorStroke
        /// </summary>
        public OfmAxisGrid MajorStroke
        {
            get
            {
                return GetPropertyValue<OfmAxisGrid>("MajorStroke");
            }
            set
            {
                SetPropertyValue<OfmAxisGrid>(value, "MajorStroke");
            }
        }
        /// <summary>
        /// Tics
        /// </summary>
        public OfmTics Tics
        {
            get
            {
                return GetPropertyValue<OfmTics>("Tics");
            }
            set
            {
                SetPropertyValue<OfmTics>(value, "Tics");
            }
        }
        /// <summary>
        /// Label
        /// </summary>
        public OfmTextBox Label
        {
            get
            {
                return GetPropertyValue<OfmTextBox>("Label");
            }
            set
            {
                SetPropertyValue<OfmTextBox>(value, "Label");
            }
        }        
        /// <summary>
        /// LabelOrientation
        /// </summary>
        public string LabelOrientation
        {
            get
            {
                return GetPropertyValue<string>("LabelOrientation");
            }
            set
            {
                SetPropertyValue<string>(value, "LabelOrientation");
            }
        }
        /// <summary>
        /// IsDefaultColor
        /// </summary>
        public bool IsDefaultColor
        {
            get
            {
                // The constructor sets this to true, so a new axis starts with its default
                // colouring.
                return GetPropertyValue<bool>("IsDefaultColor");
            }
            set
            {
                SetPropertyValue<bool>(value, "IsDefaultColor");
            }
        }
        #endregion
    }
}

// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// The stored annotation settings of a chart: which annotations it shows (the name of an
    /// AnnotationDisplayState value, recommended ones by default) and how they are drawn.
    /// </summary>
    public class OfmAnnotations : AnalysisProperty<OfmAnnotations>
    {
        public OfmAnnotations()
        {
            DisplayState = AnnotationDisplayState.ShowRecommended.ToString();
            Font = new OfmTextBox();
            LineColor = new OfmCompoundColor();
            TextType = "Type";
            ShowAnnotationLine = true;
            ColoredProperty = "None";
        }

        public string DisplayState
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public OfmTextBox Font
        {
            get => GetPropertyValue<OfmTextBox>();
            set => SetPropertyValue(value);
        }

        public OfmCompoundColor LineColor
        {
            get => GetPropertyValue<OfmCompoundColor>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The text shown at an annotation: "Type", "Comment" or "None".
        /// </summary>
        public string TextType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public bool IsCommentVertical
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool ShowAnnotationIndex
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool ShowAnnotationLine
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool ShowRangeFill
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// What colours the annotations: "None", "Entity Name", "Annotation Type" or
        /// "Annotation Priority".
        /// </summary>
        public string ColoredProperty
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.DisplayState).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Font).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TextType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsCommentVertical).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowAnnotationIndex).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowAnnotationLine).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowRangeFill).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ColoredProperty).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}

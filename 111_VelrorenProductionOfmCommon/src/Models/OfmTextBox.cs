// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// A stored chart text (title, label, legend font sample): its text, font and visibility. New
    /// values are visible with an empty text and a 12 point Segoe UI font.
    /// </summary>
    public class OfmTextBox : AnalysisProperty<OfmTextBox>
    {
        public OfmTextBox()
        {
            Text = string.Empty;
            Font = new OfmFont { Name = "Segoe UI", Size = 12, Color = new OfmColor() };
            IsVisible = true;
            TextAlignment = "Left";
        }

        public string Text
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public OfmFont Font
        {
            get { return GetPropertyValue<OfmFont>(); }
            set { SetPropertyValue(value); }
        }

        public bool IsVisible
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// True when the user typed the text; it then stands in place of the generated titles.
        /// </summary>
        public bool IsCustomText
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public string CustomText
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// The name of a System.Windows.TextAlignment value ("Left", "Right", "Center").
        /// </summary>
        public string TextAlignment
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Text, "Text");
            typeBuilder.AddProperty(this, x => x.Font, "Font");
            typeBuilder.AddProperty(this, x => x.IsVisible, "Visible");
            typeBuilder.AddProperty(this, x => x.IsCustomText, "Custom Text");
            typeBuilder.AddProperty(this, x => x.CustomText, "Custom Text Value");
            typeBuilder.AddProperty(this, x => x.TextAlignment, "Text Alignment");
        }
    }
}

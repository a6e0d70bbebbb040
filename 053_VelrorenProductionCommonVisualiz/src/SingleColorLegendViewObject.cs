/*
 * Builds a legend label that shows one value. A title node comes first. It is followed by a
 * separator holding the style's label colour, a sideways offset, a 12-point Arial font, bottom
 * vertical alignment and left-justified text for the minimum fixed value.
 */
using System.Globalization;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Drawing.Impl.Utilities;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

using OIV.Inventor.Nodes;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class SingleColorLegendViewObject : LegendViewObject
    {
        /// <summary>
        /// These sizes are fixed for this legend, and the label offset in CreateLabel is computed
        /// from LegendWidth.
        /// </summary>
        public SingleColorLegendViewObject(ILegendUpdated updateEvt) : base(updateEvt)
        {
            LegendMarginX = 40;
            LegendMarginY = 50;
            LegendHeight = 10;
            LegendWidth = 40;
        }

        protected override void CreateLabel(SoGroup labelRoot)
        {
            labelRoot.AddChild(CreateTitle());

            var baseColor = ColorUtility.ToSoBaseColorByCanvasStyle(CanvasStyle, CanvasStyle.StyleKey.LabelColor);

            var labelSep = new SoSeparator();

            var font = new SoFont();
            font.name.Value = "Arial";
            font.size.Value = 12.0f;

            var transLabel = new SoTranslation();
            // This puts the text just past the right half of the legend. With LegendWidth 40 the x
            // offset is 40 * 0.5 + 6 = 26.
            transLabel.translation.SetValue(LegendWidth * 0.5f + 6, 0.0f, 0.0f);

            var text2Label = new SoText2();
            // A NaN minimum shows "No value". Any other value uses invariant culture, so the
            // decimal separator does not follow the machine locale.
            var labelValue = double.IsNaN(FixedValues.Min) ? "No value" : FixedValues.Min.ToString(LabelFormat, CultureInfo.InvariantCulture);
            text2Label.stringField.SetValue(labelValue);
            text2Label.justification.Value = SoText2.Justifications.LEFT;

            var textProp = new SoTextProperty();
            textProp.alignmentV.Value = SoTextProperty.AlignmentVs.BOTTOM;

            // Property nodes must come before the SoText2 to affect it. The enclosing separator
            // keeps the colour, offset and font from reaching later siblings.
            labelSep.AddChild(baseColor);
            labelSep.AddChild(transLabel);
            labelSep.AddChild(font);
            labelSep.AddChild(textProp);
            labelSep.AddChild(text2Label);

            labelSep.SetUserData("LegendLabelProperty", "", "");
            labelRoot.AddChild(labelSep);
        }
    }
}

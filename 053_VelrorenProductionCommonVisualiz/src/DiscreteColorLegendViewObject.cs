/*
 * Draws a fixed six-level category legend in the Open Inventor scene, with a text label beside
 * each level of the color bar.
 */
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Drawing.Impl.Utilities;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using SoCanvasStyle = Velroren.Production.Common.Visualization.Model.CanvasStyle;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class DiscreteColorLegendViewObject : LegendViewObject
    {
        /// <summary>
        /// Index 0 gets the smallest y, and each later label sits higher.
        /// </summary>
        private readonly string[] labels = {
            "Not applicable",
            "Negligible",
            "Low",
            "Moderate",
            "High",
            "Severe",
        };

        public DiscreteColorLegendViewObject(ILegendUpdated updateEvt) : base(updateEvt)
        {
            LegendMarginX = 40;
            LegendMarginY = 100;
            LegendHeight = 120;
            LegendWidth = 25;
        }

        protected override void CreateLabel(SoGroup labelRoot)
        {
            labelRoot.AddChild(CreateTitle());
            const SoCanvasStyle.StyleKey labelStyle = SoCanvasStyle.StyleKey.LabelColor;
            var color = ColorUtility.ToSoBaseColorByCanvasStyle(CanvasStyle, labelStyle);

            var font = new SoFont
            {
                name = { Value = "Arial" },
                size = { Value = 12f }
            };

            var labelsSep = new SoSeparator();
            for (var i = 0; i < labels.Length; i++)
            {
                // With the height of 120 set in the constructor, the span is 102. The six labels
                // sit at y -51, -30.6, -10.2, 10.2, 30.6 and 51, and x is 12.5 plus a 6-unit gap.
                var x = LegendWidth * 0.5f;
                var ySpan = LegendHeight - 18.0f;
                var y = -(ySpan * 0.5f) + ((ySpan / (labels.Length - 1)) * i);

                // Each label gets its own separator, so its translation does not carry over to the
                // next label. The color and font nodes are shared by all labels.
                var sep = new SoSeparator();
                var trans = new SoTranslation();
                trans.translation.SetValue(x + 6.0f, y, 0.0f);
                var text = new SoText2
                {
                    justification = { Value = SoText2.Justifications.LEFT }
                };
                text.stringField.SetValue(labels[i]);

                var txtProp = new SoTextProperty
                {
                    alignmentV = { Value = SoTextProperty.AlignmentVs.HALF }
                };
                sep.AddChild(color);
                sep.AddChild(trans);
                sep.AddChild(font);
                sep.AddChild(txtProp);
                sep.AddChild(text);
                labelsSep.AddChild(sep);
            }

            // Tags the label group with LegendLabelProperty user data before it is attached.
            UserDataUtility.SetUserData(labelsSep, "LegendLabelProperty", "", "");
            labelRoot.AddChild(labelsSep);
        }
    }
}

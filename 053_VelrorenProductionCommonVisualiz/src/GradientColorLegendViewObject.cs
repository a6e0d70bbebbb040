/*
 * Draws a vertical gradient color legend with five evenly spaced ticks and numeric labels running
 * from FixedValues.Min at the bottom to FixedValues.Max at the top. The title comes from
 * CreateTitle, and the color comes from the canvas style. One color node and one font node are
 * shared by every label's separator.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using System.Globalization;

    using Automation;

    using Model;

    using OIV.Inventor;
    using OIV.Inventor.Misc;
    using OIV.Inventor.Nodes;

    using Utilities;

    /// <summary>
    /// Represents a gradientColor legend in OIVViewer.
    /// </summary>
    internal class GradientColorLegendViewObject : LegendViewObject
    {
        /// <summary>
        /// Constant number of labels.
        /// </summary>
        private const int LabelCount = 5;

        /// <summary>
        /// Initializes a new instance of the <see cref="GradientColorLegendViewObject"/> class.
        /// </summary>
        /// <param name="updEvt">Event updated function.</param>
        public GradientColorLegendViewObject(ILegendUpdated updEvt)
            : base(updEvt)
        {
            // With a height of 120, the four gaps between the five labels are each 30 units tall.
            this.LegendMarginX = 40;
            this.LegendMarginY = 100;
            this.LegendHeight = 120f;
            this.LegendWidth = 25f;
        }

        /// <summary>
        /// The create legend.
        /// </summary>
        /// <param name="labelRoot">The label root.</param>
        protected override void CreateLabel(SoGroup labelRoot)
        {
            labelRoot.AddChild(this.CreateTitle());

            SoBaseColor soBaseColor = this.CanvasStyle.ToSoBaseColorByCanvasStyle(CanvasStyle.StyleKey.LabelColor);

            var soFont = new SoFont();
            soFont.name.Value = "Arial";
            soFont.size.Value = 12f;

            var labels = new SoSeparator();
            labels.SetName("GradientColorLegendViewObject - label root");
            for (var i = 0; i < LabelCount; i++)
            {
                // The ticks sit at the legend's right edge; with a width of 25, each tick runs
                // from x 12.5 to 16.5 and its text starts at 18.5.
                var x = this.LegendWidth * 0.5f;
                // The y values run from the bottom edge to the top edge in quarter steps; for a
                // height of 120 they are -60, -30, 0, 30 and 60.
                var y = (-(this.LegendHeight * 0.5f)) + ((this.LegendHeight / 4f) * i);

                var soCoordinate3 = new SoCoordinate3();
                soCoordinate3.point[0] = new SbVec3f(x, y, 0);
                soCoordinate3.point[1] = new SbVec3f(x + 4, y, 0);

                var soLineSet = new SoLineSet();
                soLineSet.numVertices.SetValue(2);

                // Each label gets its own separator, so its translation stays inside that label
                // and does not add up across the loop.
                var label = new SoSeparator();
                var soTranslation = new SoTranslation();
                soTranslation.translation.SetValue(x + 6, y, 0);

                var soText2 = new SoText2();
                // Matches the tick position through i/4, so with Min 0 and Max 100 the labels read
                // 0, 25, 50, 75 and 100.
                var value = this.FixedValues.Min + ((this.FixedValues.Max - this.FixedValues.Min) * i / 4.0);
                soText2.stringField.SetValue(value.ToString(LabelFormat, CultureInfo.InvariantCulture));
                soText2.justification.Value = SoText2.Justifications.LEFT;

                var textProperty = new SoTextProperty();
                textProperty.alignmentV.Value = SoTextProperty.AlignmentVs.BASELINE;

                // Coordinates and color are added before the line set that draws with them, and
                // the translation and font come before the text they place.
                label.AddChild(soCoordinate3);
                label.AddChild(soBaseColor);
                label.AddChild(soLineSet);
                label.AddChild(soTranslation);
                label.AddChild(soFont);
                label.AddChild(textProperty);
                label.AddChild(soText2);
                labels.AddChild(label);
            }

            ////Add the user data to the node so that it can be easily identified in the scene graph.
            labels.SetUserData("LegendLabelProperty", string.Empty, string.Empty);

            labelRoot.AddChild(labels);
        }
    }
}

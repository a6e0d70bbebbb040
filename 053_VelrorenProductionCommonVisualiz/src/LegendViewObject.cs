/*
 * Base for the legend styles: a vertical stack of colour blocks plus a style-specific label group,
 * drawn under its own orthographic camera. Build creates a child of the given root, then adds the
 * camera and a translated legend group. LegendWidth, LegendHeight and the margins are read here
 * but not set, and CreateLabel is left to subclasses. UpdateCamera sizes the camera to the view in
 * pixels and shifts the legend towards the top-left corner. UpdateLabel rebuilds only the labels,
 * while RequiresRebuild decides when the whole legend must be replaced.
 */
using System.Linq;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Drawing.Impl.Utilities;
using Velroren.Production.Common.Visualization.Model;
using SbVec3f = OIV.Inventor.SbVec3f;
using SoSeparator = OIV.Inventor.Nodes.SoSeparator;
using SoCamera = OIV.Inventor.Nodes.SoCamera;
using SoText2 = OIV.Inventor.Nodes.SoText2;
using SoBaseColor = OIV.Inventor.Nodes.SoBaseColor;
using SoTranslation = OIV.Inventor.Nodes.SoTranslation;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal abstract class LegendViewObject : RendererViewObjectBase, ILegendViewObject
    {
        /// <summary>
        /// Shows up to three decimals without trailing zeros, so 2.5 becomes "2.5" and 1.23456
        /// becomes "1.235".
        /// </summary>
        protected const string LabelFormat = "0.###";

        /// <summary>
        /// Null until Build runs; UpdateCamera returns early while it is null.
        /// </summary>
        private SoOrthographicCamera camera;
        private SoTranslation legendTrans;
        private IViewObject wrappedViewObject;

        protected ILegendUpdated FixedValues { get; set; }
        protected SoSeparator LabelSeparator { get; set; }

        protected float LegendHeight { get; set; }

        protected int LegendMarginX { get; set; }

        protected int LegendMarginY { get; set; }

        protected float LegendWidth { get; set; }

        /// <summary>
        /// Read through the wrapped view object, so it is only usable after Build.
        /// </summary>
        protected CanvasStyle CanvasStyle => wrappedViewObject.CanvasStyle;

        protected abstract void CreateLabel(SoGroup labelSeparator);

        protected LegendViewObject(ILegendUpdated updateEvt)
        {
            this.FixedValues = updateEvt;
        }

        public void Build(IViewObject root)
        {
            wrappedViewObject = root.Create();
            SoSeparator separatorNode = wrappedViewObject.GetSoSeparator() as SoSeparator;

            // Construct a camera and translation feature added with Legend feature.
            camera = new SoOrthographicCamera();
            // LEAVE_ALONE stops the camera from correcting for the viewport's shape, so the aspect
            // ratio set in UpdateCamera is used as given.
            camera.viewportMapping.Value = SoCamera.ViewportMappings.LEAVE_ALONE;
            // The camera comes before the legend group so it applies to the legend, and being
            // inside this separator it does not reach sibling scene content.
            separatorNode.AddChild(camera);

            legendTrans = new SoTranslation();
            separatorNode.AddChild(CreateLegend(legendTrans));
        }

        public SoGroup CreateLegend(SoTranslation trans)
        {
            SoSeparator separatorNode = new SoSeparator();
            separatorNode.AddChild(trans);

            // Draw the Legend itself
            var colorMap = FixedValues.ColorDictionary;
            // Kept as a property so UpdateLabel can empty and refill it without touching the
            // colour blocks.
            LabelSeparator = new SoSeparator();
            CreateLabel(LabelSeparator);
            separatorNode.AddChild(LabelSeparator);

            for (int i = 0; i < colorMap.Count; ++i)
            {
                // each color block
                SoSeparator colorSeparatorNode = new SoSeparator();

                SoBaseColor blockColorNode = new SoBaseColor();
                // Colour channels are bytes from 0 to 255, scaled to the 0–1 range Open Inventor
                // expects.
                blockColorNode.rgb.SetValue(colorMap[i].R / 255f, colorMap[i].G / 255f, colorMap[i].B / 255f);

                // The height is split evenly with index 0 at the bottom; a height of 200 with 4
                // colours gives blocks 50 tall, and block 0 spans −100 to −50. An empty map draws
                // no blocks.
                var blockHeight = this.LegendHeight / colorMap.Count;
                var blockHalfLegendWidth = this.LegendWidth / 2;
                var blockHalfLegendHeight = this.LegendHeight / 2;

                SoCoordinate3 blockCoordinateNode = new SoCoordinate3();
                blockCoordinateNode.point[0] = new SbVec3f(-blockHalfLegendWidth, -blockHalfLegendHeight + blockHeight * i, 0);
                blockCoordinateNode.point[1] = new SbVec3f(blockHalfLegendWidth, -blockHalfLegendHeight + blockHeight * i, 0);
                blockCoordinateNode.point[2] = new SbVec3f(blockHalfLegendWidth, -blockHalfLegendHeight + blockHeight * (i + 1), 0);
                blockCoordinateNode.point[3] = new SbVec3f(-blockHalfLegendWidth, -blockHalfLegendHeight + blockHeight * (i + 1), 0);

                SoFaceSet faceSetNode = new SoFaceSet();
                faceSetNode.numVertices.SetValue(4);

                colorSeparatorNode.AddChild(blockColorNode);
                colorSeparatorNode.AddChild(blockCoordinateNode);
                colorSeparatorNode.AddChild(faceSetNode);

                separatorNode.AddChild(colorSeparatorNode);
            }

            return separatorNode;
        }

        public override void Remove()
        {
            this.wrappedViewObject.Remove();
        }

        public bool RequiresRebuild(ILegendUpdated updEvt)
        {
            // Only a missing wrapped object, a different style or a different colour sequence
            // forces a full rebuild; the renderer sends every other update through UpdateLabel.
            return this.wrappedViewObject == null ||
                   updEvt.Style != this.FixedValues.Style ||
                   !updEvt.Colors.SequenceEqual(this.FixedValues.Colors);
        }

        public void UpdateCamera(float height, float width)
        {
            if (this.camera == null)
            {
                return;
            }

            this.camera.height.Value = height;
            // Height and width are in pixels, as computed by the renderer.
            this.camera.aspectRatio.Value = width / height;
            // Places the legend's centre LegendMarginX pixels in from the left edge and
            // LegendMarginY pixels down from the top of a view centred on the origin.
            this.legendTrans.translation.Value = new SbVec3f(
                LegendMarginX - width / 2, height / 2 - LegendMarginY, 0);
        }

        public void UpdateLabel(ILegendUpdated updEvt)
        {
            // FixedValues is replaced first because CreateLabel reads the new values from it.
            FixedValues = updEvt;
            this.LabelSeparator.RemoveAllChildren();
            CreateLabel(LabelSeparator);
        }

        protected SoSeparator CreateTitle()
        {
            // frame color
            SoBaseColor baseColorNode = ColorUtility.ToSoBaseColorByCanvasStyle(CanvasStyle, CanvasStyle.StyleKey.LabelColor);

            // font properties
            SoFont fontNode = new SoFont();
            fontNode.name.Value = "Arial : Bold";
            fontNode.size.Value = 12;

            // the text
            SoText2 titleLabel = new SoText2();
            titleLabel.stringField.SetValue(FixedValues.Title);
            titleLabel.justification.Value = SoText2.Justifications.LEFT;

            // translation from the origin
            SoTranslation translation = new SoTranslation();
            // Puts the title at the legend's left edge, 10 units above its top; for example, width
            // 40 and height 200 give (−20, 110).
            translation.translation.SetValue(-LegendWidth * 0.5f, LegendHeight * 0.5f + 10, 0);

            SoSeparator titleLabelShape = new SoSeparator();
            titleLabelShape.AddChild(translation);
            titleLabelShape.AddChild(baseColorNode);
            titleLabelShape.AddChild(fontNode);
            titleLabelShape.AddChild(titleLabel);

            UserDataUtility.SetUserData(titleLabelShape, "LegendTitleProperty", "", "");

            return titleLabelShape;
        }
    }
}

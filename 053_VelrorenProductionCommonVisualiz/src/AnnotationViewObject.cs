/*
 * Builds and updates an Open Inventor scene graph for one annotation panel. A switch picks between
 * an expanded panel (a minus-prefixed title, one outlined row per entry and optional rate bars)
 * and a collapsed panel (only the plus-prefixed title). The switch sits behind a shared
 * translation, a dashed leader-line switch and a depth-offset switch. Build can run only once: it
 * measures text, places the panel at the converted schematic location plus the stored offset, and
 * registers pick data. Update compares each event with the last stored one, flips the collapse and
 * moving state, repositions the panel, and then keeps the event.
 */
namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    using OIV.Inventor;
    using OIV.Inventor.Actions;
    using OIV.Inventor.Nodes;
    using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
    using Velroren.Production.Common.Visualization.Drawing.Impl.Utilities;
    using Velroren.Production.Common.Visualization.Model;
    using Velroren.Production.Common.Visualization.Primitives;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SoScale = OIV.Inventor.Nodes.SoScale;

    internal class AnnotationViewObject : RendererViewObjectBase, IAnnotationViewObject
    {
        private static SoFont font;

        private readonly string minusName;
        private readonly string plusName;
        private readonly SoCoordinate3 lineCoord = new SoCoordinate3();
        private readonly float movingOffset;
        private readonly SoSwitch mainSwitch = new SoSwitch();
        private readonly SoTranslation trans = new SoTranslation();
        /// <summary>
        /// Placeholder sizes until SetupNameSize measures real text. CreateExpandSeparator runs
        /// that measurement, so it must be built before CreateCollapseSeparator reads nameSize.
        /// </summary>
        private SbVec2f nameSize = new SbVec2f(50, 11);
        private SbVec2f textSize = new SbVec2f(50, 11);

        /// <summary>
        /// Last event applied. Update compares incoming values against it and replaces it at the
        /// end.
        /// </summary>
        private IAnnotationUpdated fixedValues;
        /// <summary>
        /// Accumulated drag offset. Build takes it from the event, and each finished move adds that
        /// move's MovementOffset to it.
        /// </summary>
        private Coordinates2D<ModelCT> offset;
        private ToggledProperty movingSwitch;

        public AnnotationViewObject(IAnnotationUpdated updEvt, IImmutableValueRange zRange, float movingOffset)
        {
            this.fixedValues = updEvt;
            this.ZValueRange = zRange;
            this.movingOffset = movingOffset;

            // Both titles are fixed at construction, so a name change needs a full rebuild (see
            // RequiresRebuild).
            this.plusName = "+ " + this.fixedValues.Name;
            this.minusName = "- " + this.fixedValues.Name;
        }

        public IImmutableValueRange ZValueRange { get; private set; }

        internal IViewObject WrappedViewObject { get; set; }

        public void Build(IViewObject root, IDrawingCoordinateConverter converter)
        {
            // A second call would build a second scene subtree for the same annotation, so it is
            // rejected.
            if (this.WrappedViewObject != null)
            {
                throw new InvalidOperationException("Rendered object can only be initialized once.");
            }

            this.WrappedViewObject = root.Create();
            var myAnnotationSep = (SoSeparator)this.WrappedViewObject.GetSoSeparator();
            var screenScalar = (SoScale)this.WrappedViewObject.ScreenScalar;

            myAnnotationSep.SetName("annotationSeparator");

            this.offset = this.fixedValues.MovementOffset;

            // Panel origin = stored offset + schematic location, converted into scene coordinates.
            var modelLoc = converter.ConvertFromModelToOiv(this.offset + this.fixedValues.SchematicLocation);
            var zValue = (float)this.ZValueRange.GetValue(2, 0);
            this.trans.translation.Value = new SbVec3f((float)modelLoc.X, (float)modelLoc.Y, zValue);
            // Child order fixes the whichChild meaning: 0 is expanded and 1 is collapsed, which
            // Toggle relies on.
            this.mainSwitch.AddChild(this.CreateExpandSeparator());
            this.mainSwitch.AddChild(this.CreateCollapseSeparator());
            this.mainSwitch.whichChild.Value = this.fixedValues.Collapse ? 1 : 0;
            var lineSwitch = this.CreateLineSwitch();
            var movingOffsetSwitch = this.CreateMovingOffsetSwitch();
            // Both switches go into one ToggledProperty, so ToggleMovingStatus drives the leader
            // line and the depth offset together.
            this.movingSwitch = new ToggledProperty(lineSwitch, movingOffsetSwitch);
            this.RegisterPickHandle(myAnnotationSep, this.CreatePick(zValue));

            // Order matters. SoSwitch does not isolate traversal state, so an active offset
            // translation shifts everything after it. The line comes before trans because its
            // coordinates are already absolute. The screen scalar follows trans so scaling happens
            // about the panel origin.
            myAnnotationSep.AddChild(movingOffsetSwitch);
            myAnnotationSep.AddChild(lineSwitch);
            myAnnotationSep.AddChild(this.trans);
            myAnnotationSep.AddChild(screenScalar);
            myAnnotationSep.AddChild(this.mainSwitch);

            UserDataUtility.SetUserData(myAnnotationSep, "AnnotationViewObject", "", "");
        }

        private SoSwitch CreateMovingOffsetSwitch()
        {
            var trans = new SoTranslation();
            trans.translation.Value = new SbVec3f(0, 0, this.movingOffset);
            var annoOffsetSwitch = new SoSwitch();
            annoOffsetSwitch.AddChild(trans);

            return annoOffsetSwitch;
        }

        /// <summary>
        /// Pick records carry the annotation id and the z value from Build, so picks can be ordered
        /// by depth.
        /// </summary>
        private IPickedItem CreatePick(float zValue)
            => new PickedItem(this.fixedValues.Id, AnnotationRenderer.Annotation, default(Model.Port), -1, zValue);

        public override void Remove() => this.WrappedViewObject.Remove();

        /// <summary>
        /// Only the title and entry list change the node structure. Collapse, location and moving
        /// state are patched in place by Update.
        /// </summary>
        public bool RequiresRebuild(IAnnotationUpdated updateEvt)
        {
            return this.fixedValues.Name != updateEvt.Name
                   || !this.fixedValues.AnnotationEntries.VectorEquals(updateEvt.AnnotationEntries, new AnnotationEntryComparer());
        }

        /// <summary>
        /// Each check compares against the previous event, so fixedValues must be replaced last. If
        /// the location changes while moving, MoveAnnotation overwrites the translation set just
        /// above.
        /// </summary>
        public void Update(IAnnotationUpdated updateEvt, IDrawingCoordinateConverter converter, bool isClusterChecked)
        {
            if (this.fixedValues.Collapse != updateEvt.Collapse)
            {
                this.Toggle();
            }

            if (this.fixedValues.IsMoving != updateEvt.IsMoving)
            {
                // This runs before the location check. When a move ends in the same event, the new
                // position already includes the accumulated offset.
                this.ToggleMovingStatus(updateEvt.MovementOffset, updateEvt.IsMoving);
            }

            if (!this.fixedValues.SchematicLocation.Equals(updateEvt.SchematicLocation))
            {
                var modelLoc = converter.ConvertFromModelToOiv(this.offset + updateEvt.SchematicLocation);
                this.trans.translation.SetValue((float)modelLoc.X, (float)modelLoc.Y, (float)this.ZValueRange.GetValue(1, 0));
            }

            if (updateEvt.IsMoving)
            {
                this.MoveAnnotation(updateEvt, converter, isClusterChecked);
            }

            this.fixedValues = updateEvt;
        }

        private SoFont CreateFont()
        {
            var font = new SoFont();
            font.name.Value = this.WrappedViewObject.CanvasStyle.GetStyle<string>(CanvasStyle.StyleKey.AnnotationFontName);
            font.size.Value = this.WrappedViewObject.CanvasStyle.GetStyle<int>(CanvasStyle.StyleKey.AnnotationFontSize);
            return font;
        }

        private void AddBlock(SoSeparator boarderSep, int index)
        {
            // Row index i spans from Y+5.5+i*(Y+7) to Y+7 further down. Example with Y=11: row 0
            // runs from 16.5 to 34.5 and row 1 from 34.5 to 52.5. The right edge is X+8.
            var currentYAxis = this.textSize.Y + 5.5f + index * (this.textSize.Y + 7);
            var nextYAxis = currentYAxis + this.textSize.Y + 7;
            var leftBar = 3;
            var rightBar = leftBar + this.textSize.X + 5;
            var coord = new SoCoordinate3();
            coord.point[0] = new SbVec3f(leftBar, -currentYAxis, 0);
            coord.point[1] = new SbVec3f(rightBar, -currentYAxis, 0);
            coord.point[2] = new SbVec3f(rightBar, -nextYAxis, 0);
            coord.point[3] = new SbVec3f(leftBar, -nextYAxis, 0);
            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);
            // These faces go under the separator with the LINES draw style, so each row appears as
            // an outline.
            boarderSep.AddChild(coord);
            boarderSep.AddChild(faceSet);
        }

        private SoSeparator CreateBackground()
        {
            var coord = new SoCoordinate3();
            // Width X+11 leaves 3 units beyond the row outlines. Height example with Y=11 and 2
            // entries: 11+5.5+36+3 = 55.5, which is 3 below the last row's bottom at 52.5.
            var rightBarToLeft = this.textSize.X + 8 + 3;
            var bottomBarToTop = this.textSize.Y + 5.5f + (this.fixedValues.AnnotationEntries.Count * (this.textSize.Y + 7)) + 3;
            coord.point[0] = new SbVec3f(0, 0, 0);
            coord.point[1] = new SbVec3f(0, -bottomBarToTop, 0);
            coord.point[2] = new SbVec3f(rightBarToLeft, -bottomBarToTop, 0);
            coord.point[3] = new SbVec3f(rightBarToLeft, 0, 0);
            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);
            var baseColor = this.WrappedViewObject.CanvasStyle.ToSoBaseColorByCanvasStyle(CanvasStyle.StyleKey.AnnotationBackgroundColor);
            var result = new SoSeparator();
            result.AddChild(baseColor);
            result.AddChild(coord);
            result.AddChild(faceSet);
            return result;
        }

        private SoGroup CreateBar(int index, double rate, System.Drawing.Color color)
        {
            // Zero or negative rates return null, and the caller then adds no bar.
            if (rate <= 0)
            {
                return null;
            }

            var result = new SoSeparator();
            var baseColor = color.ToSoBaseColor();
            var currentYAxis = this.textSize.Y + 5.5f + index * (this.textSize.Y + 7);
            var nextYAxis = currentYAxis + (this.textSize.Y + 7);
            var leftBar = 3;
            // The bar width scales the full row width by rate. Example: X=50 and rate 0.5 gives a
            // right edge of 3+27.5 = 30.5.
            var rightBar = leftBar + ((this.textSize.X + 5) * (float)rate);
            var coord = new SoCoordinate3();
            coord.point[0] = new SbVec3f(leftBar, -currentYAxis, 0);
            coord.point[1] = new SbVec3f(rightBar, -currentYAxis, 0);
            coord.point[2] = new SbVec3f(rightBar, -nextYAxis, 0);
            coord.point[3] = new SbVec3f(leftBar, -nextYAxis, 0);
            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);
            result.AddChild(baseColor);
            result.AddChild(coord);
            result.AddChild(faceSet);

            return result;
        }

        private SoSeparator CreateCollapseSeparator()
        {
            var coord = new SoCoordinate3();
            // The collapsed panel fits only the plus title: width nameSize.X+11, height
            // nameSize.Y+8.5.
            var rightBarToLeft = this.nameSize.X + 8 + 3;
            var bottomBarToTop = this.nameSize.Y + 5.5f + 3;
            coord.point[0] = new SbVec3f(0, 0, 0);
            coord.point[1] = new SbVec3f(0, -bottomBarToTop, 0);
            coord.point[2] = new SbVec3f(rightBarToLeft, -bottomBarToTop, 0);
            coord.point[3] = new SbVec3f(rightBarToLeft, 0, 0);
            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);
            var baseColor = this.WrappedViewObject.CanvasStyle.ToSoBaseColorByCanvasStyle(CanvasStyle.StyleKey.AnnotationBackgroundColor);
            var boarderSep = new SoSeparator();
            boarderSep.AddChild(baseColor);
            boarderSep.AddChild(coord);
            boarderSep.AddChild(faceSet);
            var entryColor = new SoBaseColor();
            entryColor.rgb.SetValue(0, 0, 0);
            var result = new SoSeparator();
            result.AddChild(boarderSep);
            result.AddChild(this.CreateFont());
            result.AddChild(this.CreateEntry(5, -this.nameSize.Y - 1, this.plusName, entryColor));
            return result;
        }

        private SoGroup CreateEntry(float xOffset, float yOffset, string text, SoBaseColor color)
        {
            // The translation sits inside this entry's own separator, so each offset is relative
            // to the panel origin and does not accumulate across entries.
            var result = new SoSeparator();
            var trans = new SoTranslation();
            trans.translation.SetValue(xOffset, yOffset, 0);
            result.AddChild(trans);

            var name = new SoText2();
            name.stringField.SetValue(text);
            // This tags the passed-in node itself. In CreateExpandSeparator the title's color node
            // is also the border color, so both share the tag.
            color.UserData = "ColorProperty";
            result.AddChild(color);
            result.AddChild(name);

            return result;
        }

        private SoSeparator CreateExpandSeparator()
        {
            var showBar = false;
            // Bars are shown only when every entry has a non-NaN rate and a non-empty bar color.
            // One missing value disables bars for all rows, and an empty entry list shows none.
            var rates = this.fixedValues.AnnotationEntries.Select(x => x.Rate).Where(x => !double.IsNaN(x)).ToList();
            var barColorsAsList = this.fixedValues.AnnotationEntries.Select(x => x.BarColor).Where(x => x != System.Drawing.Color.Empty).ToList();
            if (rates.Any())
            {
                if (rates.Count == this.fixedValues.AnnotationEntries.Count &&
                    barColorsAsList.Count == this.fixedValues.AnnotationEntries.Count)
                {
                    showBar = true;
                }
            }

            // This must run before any geometry below because every size uses the measured
            // textSize.
            this.SetupNameSize();
            var baseColor = new SoBaseColor();
            baseColor.rgb.SetValue(0, 0, 0);

            var entriesSeparation = new SoSeparator();
            entriesSeparation.AddChild(this.CreateFont());

            var borderStyle = new SoDrawStyle();
            borderStyle.style.Value = SoDrawStyle.Styles.LINES;
            borderStyle.lineWidth.Value = 1;
            var boarderSep = new SoSeparator();
            boarderSep.AddChild(baseColor);
            boarderSep.AddChild(borderStyle);

            // Title baseline at -Y-1. After the +1, each entry steps down Y+7. With Y=11: title at
            // -12, entries at -29 and -47, inside rows 16.5–34.5 and 34.5–52.5.
            var yOffset = -this.textSize.Y - 1;
            var xOffset = 5f;

            entriesSeparation.AddChild(this.CreateEntry(xOffset, yOffset, this.minusName, baseColor));
            yOffset += 1;
            var index = 0;

            var barSeparation = new SoSeparator();
            foreach (var entry in this.fixedValues.AnnotationEntries)
            {
                yOffset -= this.textSize.Y + 7;
                var text = this.CreateEntry(xOffset, yOffset, entry.Entry, entry.Color.ToSoBaseColor());
                UserDataUtility.SetUserData(text, "AnnotationEntryViewObject", "", "");
                entriesSeparation.AddChild(text);
                this.AddBlock(boarderSep, index);
                if (showBar)
                {
                    var bar = this.CreateBar(index, entry.Rate, entry.BarColor);
                    if (bar != null)
                    {
                        barSeparation.AddChild(bar);
                    }
                }

                index++;
            }

            // Later children draw over earlier ones: background, bars, outlines, then text on top.
            var result = new SoSeparator();
            result.AddChild(this.CreateBackground());
            result.AddChild(barSeparation);
            result.AddChild(boarderSep);
            result.AddChild(entriesSeparation);

            return result;
        }

        private SoSwitch CreateLineSwitch()
        {
            var color = new SoBaseColor();
            color.rgb.SetValue(0, 0, 0);

            var drawStyle = new SoDrawStyle();
            // Dashed stipple and black color for the leader line.
            drawStyle.linePattern.Value = 0xff00;
            drawStyle.lineWidth.Value = 3;

            // The line points live in a field so MoveAnnotation can rewrite the endpoints. Both
            // start at the origin and the switch starts hidden.
            this.lineCoord.point[0] = new SbVec3f(0, 0, 0);
            this.lineCoord.point[1] = new SbVec3f(0, 0, 0);
            var lineSet = new SoLineSet();
            lineSet.numVertices.SetValue(2);

            var lineSep = new SoSeparator();
            lineSep.AddChild(drawStyle);
            lineSep.AddChild(color);
            lineSep.AddChild(this.lineCoord);
            lineSep.AddChild(lineSet);

            var result = new SoSwitch();
            result.AddChild(lineSep);
            result.whichChild.Value = -1;

            return result;
        }

        private void MoveAnnotation(IAnnotationUpdated update, IDrawingCoordinateConverter converter, bool isClusterChecked)
        {
            // While dragging, the panel sits at schematic location + stored offset + live movement
            // offset.
            var schematicLoc =
                converter.ConvertFromModelToOiv(update.SchematicLocation + this.offset + update.MovementOffset);
            this.trans.translation.SetValue(
                (float)schematicLoc.X,
                (float)schematicLoc.Y,
                (float)this.ZValueRange.GetValue(2, 0));
            // The line runs at z 0 from the physical location (or the schematic one when clusters
            // are unchecked) to the dragged panel position.
            var physicalLoc = converter.ConvertFromModelToOiv(isClusterChecked ? update.PhysicalLocation : update.SchematicLocation);
            this.lineCoord.point[0] = new SbVec3f((float)physicalLoc.X, (float)physicalLoc.Y, 0);
            this.lineCoord.point[1] = new SbVec3f((float)schematicLoc.X, (float)schematicLoc.Y, 0);
        }

        private void SetupNameSize()
        {
            // Picks the entry with the most characters, starting from the minus title. It measures
            // only that string, so width follows character count.
            var longestEntry = this.fixedValues.AnnotationEntries.Aggregate(this.minusName, (current, entry) => entry.Entry.Length > current.Length ? entry.Entry : current);
            var hideSep = new SoSeparator();
            hideSep.AddChild(this.CreateFont());

            var name = new SoText2();
            name.stringField.SetValue(longestEntry);
            hideSep.AddChild(name);

            // A bounding-box action on a detached separator gives text extents without adding
            // anything to the scene.
            var bboxAction = new SoGetBoundingBoxAction(new SbViewportRegion(new SbVec2i32(2)));
            bboxAction.Apply(hideSep);
            var bbox = bboxAction.GetBoundingBox();
            this.textSize.X = bbox.Max.X - bbox.Min.X;
            this.textSize.Y = bbox.Max.Y - bbox.Min.Y;

            // The same node is reused to measure the plus title for the collapsed panel.
            name.stringField.SetValue(this.plusName);
            bboxAction.Apply(hideSep);
            bbox = bboxAction.GetBoundingBox();
            this.nameSize.X = bbox.Max.X - bbox.Min.X;
            this.nameSize.Y = bbox.Max.Y - bbox.Min.Y;
        }

        /// <summary>
        /// Any nonzero value becomes 0 and 0 becomes 1, swapping expanded and collapsed.
        /// </summary>
        private void Toggle() => this.mainSwitch.whichChild.Value = this.mainSwitch.whichChild.Value != 0 ? 0 : 1;

        private void ToggleMovingStatus(Coordinates2D<ModelCT> movementOffset, bool moving)
        {
            if (moving)
            {
                this.movingSwitch.IsSet = true;
            }
            else
            {
                this.movingSwitch.IsSet = false;
                // Example: offset (10,0) and a finished move of (5,2) gives (15,2), which later
                // placements use.
                this.offset = this.offset + movementOffset;
            }
        }
    }
}

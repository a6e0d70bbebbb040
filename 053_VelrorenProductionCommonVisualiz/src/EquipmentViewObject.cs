/*
 * Turns one cluster update into an Open Inventor scene graph for a single piece of equipment. The
 * graph holds a textured image quad, a highlight outline, markers at port positions, port glyphs
 * and an optional text label. The constructor copies the image, label, ports and marker positions
 * from the update. RequiresRebuild compares a later update against those copies, and Build uses
 * the same copies to assemble the nodes. Build also registers pick handles for the whole node and
 * for each port, and hands the translation, label translation, rotation and material back to the
 * view object.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Drawing.Impl.Utilities;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

using OIV.Inventor;
using OIV.Inventor.Nodes;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    class EquipmentViewObject : NodeViewObjectBase
    {
        private const float PortRadius = 7;
        private const float PortThickness = 2;
        private readonly IImageWrapper _image;
        private readonly string _label;
        private readonly IImmutableList<Port> _ports;
        private readonly IImmutableList<PortPosition> _portMarkerPositions;
        /// <summary>
        /// Each glyph is built once per instance. The same node is then added under every port
        /// separator that uses it.
        /// </summary>
        private readonly SoSeparator _highlightedPort = CreateHighlightedPort();
        private readonly SoSeparator _defaultPort = CreateDefaultPort();

        public EquipmentViewObject(IClusterUpdated updEvt, IImmutableValueRange zRange)
            : base(updEvt, zRange)
        {
            _image = updEvt.Image;
            _label = updEvt.Label;
            _ports = updEvt.Ports;
            _portMarkerPositions = updEvt.PortMarkerPositions;
        }

        /// <summary>
        /// A rebuild is skipped only for a single-member update whose label, image, marker
        /// positions and ports all match the stored copies. Two null images count as equal. Ports
        /// are compared by the highlighting comparer, so highlighting or un-highlighting a port
        /// alone forces a rebuild.
        /// </summary>
        public override bool RequiresRebuild(IClusterUpdated updEvt)
        {
            return !
                (
                    updEvt.MemberCount == 1 &&
                    updEvt.Label == _label &&
                    (updEvt.Image == null ? _image == null : updEvt.Image.Equals(_image)) &&
                    updEvt.PortMarkerPositions.VectorEquals(_portMarkerPositions,
                        new PortPositionComparer()) &&
                    updEvt.Ports.VectorEquals(_ports, new IncludeHighlightingPortComparer())
                );
        }

        protected override void Build(IViewObject viewObject, double selectionOffset)
        {
            var separator = viewObject.GetSoSeparator() as SoSeparator;
            var screenScalar = viewObject.ScreenScalar as SoScale;
            var dynamicScreenScalar = viewObject.DynamicScreenScalar as SoScale;
            var texture = new SoTexture2();
            // Four components means RGBA pixel data of Width by Height.
            texture.image.SetValue(new SbVec2i32(_image.Width, _image.Height), 4, _image.Image);

            // define a coordinate for each corner of the image
            var textCoord = new SoTextureCoordinate2();
            // Texture coordinates are pulled in by half a texel so the corners sample texel
            // centres. For a 64-pixel-wide image, u = 0.5/64 = 0.0078125.
            var u = 0.5f/System.Convert.ToSingle(_image.Width);
            var v = 0.5f/System.Convert.ToSingle(_image.Height);
            textCoord.point.Set1Value(0, u, 1 - v);
            textCoord.point.Set1Value(1, 1 - u, 1 - v);
            textCoord.point.Set1Value(2, 1 - u, v);
            textCoord.point.Set1Value(3, u, v);

            // define a face covering the image
            var xOffset = _image.Width/2f;
            // The quad is centred on the origin at pixel size. A 40x20 image gives corners from
            // (-20,-10) to (20,10), listed counter-clockwise to match the texture coordinate order
            // above.
            var yOffset = _image.Height/2f;
            var coord = new SoCoordinate3();
            coord.point[0] = new SbVec3f(-xOffset, -yOffset, 0);
            coord.point[1] = new SbVec3f(xOffset, -yOffset, 0);
            coord.point[2] = new SbVec3f(xOffset, yOffset, 0);
            coord.point[3] = new SbVec3f(-xOffset, yOffset, 0);
            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);

            // Per-vertex binding causes a different texture coordinate to be used for successive vertices
            var textCoordBinding = new SoTextureCoordinateBinding();
            textCoordBinding.value.Value = SoTextureCoordinateBinding.Bindings.PER_VERTEX;

            var material = new SoMaterial();
            material.ambientColor.SetValue(0.7f, 0.7f, 0.7f);
            material.diffuseColor.SetValue(1, 1, 1);

            // Create an image separator and add the texture and the node
            var imageSep = new SoSeparator();
            imageSep.AddChild(material);
            imageSep.AddChild(texture);
            imageSep.AddChild(textCoord);
            imageSep.AddChild(coord);
            imageSep.AddChild(textCoordBinding);
            imageSep.AddChild(faceSet);

            // Child order under separator matters: state nodes such as the translation, the offset
            // switch and dynamicScreenScalar affect every later sibling. The image, ports and
            // label therefore all sit at ZValue.
            var translation = new SoTranslation();
            ZValue = ZValueRange.GetValue(2, 0);
            translation.translation.Value = new SbVec3f(0, 0, (float) ZValue);

            var rotation = new SoRotationXYZ();

            // The highlight switch reuses the image's own coordinate and face nodes, so the
            // outline always follows the quad.
            SoSwitch highlightSwitch = CreateHighlightSwitch(coord, faceSet);
            SoSwitch overlay = CreateOffsetSwitch(selectionOffset);

            // Both switches go into one toggle, so selection turns the z offset and the outline on
            // and off together. An Open Inventor switch shows no child until one is chosen.
            IsSelectedToggle = new ToggledProperty(new[] {overlay, highlightSwitch});

            separator.AddChild(translation);
            separator.AddChild(overlay);

            // ySeparator confines screenScalar to the label. The image and ports are scaled by
            // dynamicScreenScalar instead.
            SoSeparator ySeparator;
            separator.AddChild(ySeparator = new SoSeparator());
            ySeparator.AddChild(screenScalar);

            SoTranslation labelTranslation;

            separator.AddChild(dynamicScreenScalar);
            var rotSep = new SoSeparator();
            rotSep.AddChild(rotation);
            rotSep.AddChild(highlightSwitch);
            rotSep.AddChild(imageSep);
            AddPortMarkers(rotSep, xOffset, yOffset);
            foreach (var port in _ports)
            {
                var portSep = new SoSeparator();
                var translation1 = new SoTranslation();
                // Ports sit at a z offset above the image so they draw over it and are picked
                // before it. The same portZ is stored in the pick item.
                var portZ = (float) ZValueRange.GetOffset(2, 1);
                translation1.translation.SetValue(
                    (float) (Ports.X(port)*xOffset), (float) (0.8*Ports.Y(port)*yOffset), portZ);
                portSep.AddChild(translation1);
                portSep.AddChild(port.IsHighlighted ? _highlightedPort : _defaultPort);
                portSep.SetUserData("NodePortViewObject");
                rotSep.AddChild(portSep);

                this.RegisterPickHandle(portSep,
                    new PickedItem(Id, ClusterRenderer.Port, port, -1, portZ));
            }

            separator.AddChild(rotSep);

            labelTranslation = AddLabel(ySeparator);
            separator.SetUserData("NodeViewObject");
            // The whole-node handle is registered after the per-port handles. Each port has its
            // own separator, so a port pick can be told apart from a node pick.
            this.RegisterPickHandle(separator, CreatePick());

            viewObject.Translation = translation;
            viewObject.LabelTranslation = labelTranslation;
            viewObject.Rotation = rotation;
            viewObject.Material = material;
        }

        private void AddPortMarkers(SoSeparator rotSep, float xOffset, float yOffset)
        {
            // Marker positions that have no matching port are skipped. Markers sit one unit
            // outside the image horizontally and at 60% of the half height vertically, at z 0
            // below the ports.
            if (_portMarkerPositions == null || !_portMarkerPositions.Any()) return;
            foreach (var portPosition in _portMarkerPositions)
            {
                if (!_ports.Any(p => p.Position == portPosition)) continue;

                var sep = new SoSeparator();
                var translation = new SoTranslation();
                translation.translation.SetValue(
                    (float) (Ports.X(_ports.First(p => p.Position == portPosition))*(xOffset + 1)),
                    (float) (0.6*Ports.Y(_ports.First(p => p.Position == portPosition))*yOffset), 0);
                sep.AddChild(translation);
                sep.AddChild(CreateMarker());
                rotSep.AddChild(sep);
            }
        }

        private SoTranslation AddLabel(SoSeparator nodeSeparator)
        {
            var labelTranslation = new SoTranslation();
            // The label sits 4 units above the top edge. A 20-high image puts it at y = 14.
            labelTranslation.translation.SetValue(0, _image.Height*0.5f + 4, 0);

            // Without a label an empty switch is used, so IsLabelVisibleToggle always has a node
            // to act on.
            var labelSwitch = GetLabelSwitch(labelTranslation) ?? new SoSwitch();
            IsLabelVisibleToggle = new ToggledProperty(new[] {labelSwitch});
            nodeSeparator.AddChild(labelSwitch);
            return labelTranslation;
        }

        private SoSwitch CreateOffsetSwitch(double selectionOffset)
        {
            var offsetTrans = new SoTranslation();
            // Turning on this switch lifts every later sibling in the node separator by
            // selectionOffset along z.
            offsetTrans.translation.Value = new SbVec3f(0, 0, (float) selectionOffset);
            var offsetSwitch = new SoSwitch();
            offsetSwitch.AddChild(offsetTrans);
            return offsetSwitch;
        }

        private SoSwitch GetLabelSwitch(SoTranslation trans)
        {
            // An empty or null label produces no text nodes.
            if (string.IsNullOrEmpty(_label)) return null;

            var labelColor = ColorUtility.ToSoBaseColorByCanvasStyle(CanvasStyle,
                Model.CanvasStyle.StyleKey.LabelColor);
            var font = new SoFont();
            font.name.Value = CanvasStyle.GetStyle<string>(Model.CanvasStyle.StyleKey.LabelFontName);
            font.size.Value = CanvasStyle.GetStyle<int>(Model.CanvasStyle.StyleKey.LabelFontSize);
            var text = new SoText3();
            text.stringField.SetValue(_label);
            text.justification.Value = SoText3.Justifications.CENTER;
            var labelSwitch = new SoSwitch();
            labelSwitch.AddChild(trans);
            labelSwitch.AddChild(labelColor);
            labelSwitch.AddChild(font);
            labelSwitch.AddChild(text);
            return labelSwitch;
        }

        private static SoSwitch CreateHighlightSwitch(SoCoordinate3 coord, SoFaceSet faceSet)
        {
            var swi = new SoSwitch();
            var sep = new SoSeparator();
            var baseColor = new SoBaseColor();
            // The outline is drawn in wireframe lines of width 3 and scaled 6% in x and y only. A
            // 40-wide image gives an outline 42.4 units wide.
            baseColor.rgb.SetValue(1, 0.76f, 0);
            sep.AddChild(baseColor);
            sep.AddChild(new SoDrawStyle
            {
                style = {Value = SoDrawStyle.Styles.LINES},
                lineWidth = {Value = 3}
            });
            sep.AddChild(new SoTransform
            {
                scaleFactor = {Value = new SbVec3f(1.06f, 1.06f, 1f)}
            });
            sep.AddChild(coord);
            sep.AddChild(faceSet);
            swi.AddChild(sep);
            swi.SetUserData("HighlightProperty");
            return swi;
        }

        private static SoSeparator CreateHighlightedPort()
        {
            var sep = new SoSeparator();

            var coord = new SoCoordinate3();
            var count = 0;
            var radius = PortRadius;
            // Twelve points are placed every 30 degrees on a circle of radius 7. A copy of the
            // first point is then appended, giving count 13.
            for (var d = 0; d < 360; d += 30)
            {
                var xj = System.Convert.ToSingle(radius * System.Math.Cos(d * System.Math.PI / 180));
                var yj = System.Convert.ToSingle(radius * System.Math.Sin(d * System.Math.PI / 180));
                coord.point[count++] = new SbVec3f(xj, yj, 0);
            }
            coord.point[count++] = coord.point[0];
            var material = new SoMaterial();
            material.transparency.SetValue(1);
            material.ambientColor.SetValue(1, 0, 0);

            var faceSet = new SoFaceSet();
            // The face uses the 12 distinct points. The line set below uses all 13, so the ring
            // closes.
            faceSet.numVertices.SetValue(count - 1);

            var baseColor = new SoBaseColor();
            baseColor.rgb.SetValue(0f, 0.9f, 0f);
            var drawStyle = new SoDrawStyle();
            drawStyle.lineWidth.Value = PortThickness;

            var lineSet = new SoLineSet();
            lineSet.numVertices.SetValue(count);
            sep.AddChild(coord);
            sep.AddChild(baseColor);
            sep.AddChild(drawStyle);
            sep.AddChild(lineSet);
            // The material comes after the line set, so the green base colour applies to the ring.
            // The fully transparent material applies only to the face that follows.
            sep.AddChild(material);
            sep.AddChild(faceSet);
            return sep;
        }

        private static SoSeparator CreateDefaultPort()
        {
            var sep = new SoSeparator();

            var coord = new SoCoordinate3();
            var count = 0;
            var radius = PortRadius + PortThickness;
            // Four points are placed at 45, 135, 225 and 315 degrees on radius 9 (7 + 2). This
            // gives a square with corners at about (±6.36, ±6.36) that just encloses the
            // highlighted ring.
            for (var d = 45; d < 360; d += 90)
            {
                var xj = System.Convert.ToSingle(radius * System.Math.Cos(d * System.Math.PI / 180));
                var yj = System.Convert.ToSingle(radius * System.Math.Sin(d * System.Math.PI / 180));
                coord.point[count++] = new SbVec3f(xj, yj, 0);
            }
            coord.point[count++] = coord.point[0];
            var material = new SoMaterial();
            // Transparency 1 makes the square's fill fully transparent.
            material.transparency.SetValue(1);
            material.ambientColor.SetValue(1, 0, 0);

            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(count - 1);

            sep.AddChild(coord);
            sep.AddChild(material);
            sep.AddChild(faceSet);
            return sep;
        }

        private class IncludeHighlightingPortComparer : IEqualityComparer<Port>
        {
            public bool Equals(Port x, Port y)
            {
                // Highlight state is added to Port equality, so RequiresRebuild notices highlight
                // changes. The hash ignores highlighting, which stays consistent because equal
                // ports still share the base hash.
                return x.IsHighlighted == y.IsHighlighted && x.Equals(y);
            }

            public int GetHashCode(Port obj)
            {
                return obj.GetHashCode();
            }
        }

        private class PortPositionComparer : IEqualityComparer<PortPosition>
        {
            public bool Equals(PortPosition x, PortPosition y)
            {
                // Positions are compared with the PortPosition equality operator.
                return x == y;
            }

            public int GetHashCode(PortPosition obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}

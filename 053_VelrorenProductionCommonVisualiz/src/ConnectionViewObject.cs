/*
 * Builds and maintains the Open Inventor scene graph for one drawn connection. The connection is a
 * polyline of model points with per-segment colours, joints, a label, direction indicators, end
 * and internal point handles, and selection and invalid highlights. Initialize converts the model
 * points to scene coordinates and computes bounds, and must run before Build, which assembles
 * every child under the wrapped view object's separator and registers pick handles. Update
 * compares each incoming event with the last stored one and swaps only the affected child
 * separators. RequiresRebuild reports the changes Update cannot apply in place, and Remove
 * releases tracked vertex data and the wrapped view object.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using OIV.Inventor;
using OIV.Inventor.Nodes;
using Velroren.Production.Common.Visualization.Drawing.Impl.Automation;
using Velroren.Production.Common.Visualization.Drawing.Impl.Utilities;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class ConnectionViewObject : RendererViewObjectBase, IConnectionViewObject
    {
        /// <summary>
        /// Last applied update event; Update diffs the incoming event against it and replaces it
        /// only at the end, so every comparison in Update sees the previous values.
        /// </summary>
        private IConnectionUpdated _fixedValues;

        /// <summary>
        /// Created once per instance by the field initializers and reused under every internal or
        /// end point separator of this connection.
        /// </summary>
        private readonly SoSeparator _internalNode = CreateInternalNode();
        private readonly SoSeparator _endPoint = CreateEndPoint();
        private readonly IImmutableValueRange _zRange;
        private IViewObject _wrappedViewObject;

        private ToggledProperty _isSelectedToggle;
        private ToggledProperty _isLabelVisibleToggle;
        private ToggledProperty _isValidToggle;
        /// <summary>
        /// Raw model points from Initialize; _oivPoints holds the same points, index for index,
        /// converted to scene coordinates.
        /// </summary>
        private IImmutableList<Coordinates2D<ModelCT>> _modelPoints;
        private IImmutableList<Coordinates2D<OivCT>> _oivPoints;
        public Bounds<Coordinates2D<ModelCT>> Bounds { get; private set; }

        /// <summary>
        /// Coloured segments produced by LineSegment.Combine from the geometry and the profile;
        /// both the line shape and the joint colours are built from this list.
        /// </summary>
        private IReadOnlyCollection<LineSegment> _combinedSegments;
        private SoSeparator _lineSeperator;
        private SoSeparator _jointsSeperator;
        private SoSeparator _connectionSeparator;

        private float _lineZValue;
        /// <summary>
        /// Small z lift so indicators and the stream overlay draw just above the line at
        /// _lineZValue.
        /// </summary>
        private const float _decoratorZOffset = 0.001f;
        private bool _isGradientVisible;
        private bool _isSelected;
        private SoScale _scalar;
        private SoSeparator _flowDirection;
        private SoSeparator _labelSeparator;
        private SoSeparator _arrowSeparator;
        private SoSeparator _flowDirectionSeparator;
        private SoSeparator _streamSeparator;
        private SoSwitch _internalNodesSwitch;
        /// <summary>
        /// Every shape whose vertex property this object created; Remove detaches and disposes
        /// those vertex properties.
        /// </summary>
        private readonly List<SoNonIndexedShape> _shapes = new List<SoNonIndexedShape>();

        private float _selectionOffset = 0;
        /// <summary>
        /// One colour node kept for the life of the object; SetupAutomationColor rewrites its rgb
        /// and tags it with "ColorProperty" user data.
        /// </summary>
        private readonly SoBaseColor connectionColorForAutomation = new SoBaseColor();

        public ConnectionViewObject(IConnectionUpdated updEvt, IImmutableValueRange zRange)
        {
            _fixedValues = updEvt;
            _zRange = zRange;
        }

        public IImmutableValueRange ZValueRange { get { return _zRange; } }
        /// <summary>
        /// _isLabelVisibleToggle is created in GetLabelSeparator, so this setter works only after
        /// Build, and after each UpdateLabel it drives the newly built label switch.
        /// </summary>
        public bool IsLabelVisible { set { _isLabelVisibleToggle.IsSet = value; } }

        /// <summary>
        /// Only internal points sit under _internalNodesSwitch; end points are attached directly to
        /// the connection separator, so they stay visible when this is false.
        /// </summary>
        public bool IsInternalNodesVisible
        {
            set
            {
                if (value)
                    _internalNodesSwitch.whichChild.Value = SoSwitch.SO_SWITCH_ALL;
                else
                    _internalNodesSwitch.whichChild.Value = SoSwitch.SO_SWITCH_NONE;
            }
        }

        protected CanvasStyle CanvasStyle => _wrappedViewObject.CanvasStyle;

        /// <summary>
        /// The pick z is raised by the selection offset while selected, so a selected connection
        /// takes precedence over unselected ones at the same line z.
        /// </summary>
        public IPickedItem CreatePick()
        {
            var itemZValue = _isSelected ? _lineZValue + _selectionOffset : _lineZValue;
            return new PickedItem(_fixedValues.Id, "ConnectionRenderer.Connection", default(Port), -1, itemZValue);
        }

        /// <summary>
        /// Requires Initialize to have run, because the decorators, segments and point handles all
        /// read _oivPoints. A second call throws, since the wrapped view object is the marker of a
        /// completed build.
        /// </summary>
        void IConnectionViewObject.Build(IViewObject root, float selectionOffset, float lineZValue, bool isGradientVisible, bool isSelected)
        {
            if (_wrappedViewObject != null)
            {
                throw new InvalidOperationException("Rendered object can only be initialized once.");
            }
            _selectionOffset = selectionOffset;
            _wrappedViewObject = root.Create();
            _isGradientVisible = isGradientVisible;
            _isSelected = isSelected;
            _connectionSeparator = (SoSeparator)_wrappedViewObject.GetSoSeparator();
            _scalar = (SoScale)_wrappedViewObject.ScreenScalar;
            _flowDirection = (SoSeparator)_wrappedViewObject.FlowDirection;

            _lineZValue = lineZValue;

            // The red invalid decorator is lifted by _lineZValue on top of geometry already placed
            // at _lineZValue, and its switch is then driven by _isValidToggle.
            var invalidColor = new SoBaseColor();
            invalidColor.rgb.SetValue(1.0f, 0.0f, 0.0f);
            var invalid = GetDecoratorSwitch(_oivPoints, _lineZValue, 9, invalidColor);
            _connectionSeparator.AddChild(invalid);

            var selectedColor = new SoBaseColor();
            selectedColor.rgb.SetValue(1.0f, 0.76f, 0.0f);
            // The selection decorator is lifted by selectionOffset rather than the line z. It is
            // wider than the line (6 versus 4) so it shows around it when switched on.
            var selected = GetDecoratorSwitch(_oivPoints, selectionOffset, 6, selectedColor);
            selected.SetUserData("HighlightProperty");
            _connectionSeparator.AddChild(selected);

            _combinedSegments = GetCombinedSegments(_fixedValues);
            _lineSeperator = GetLinesSeparator(_combinedSegments, _fixedValues);
            _connectionSeparator.AddChild(_lineSeperator);

            _jointsSeperator = GetConnectingJointsSeparator(_combinedSegments, _fixedValues);
            _connectionSeparator.AddChild(_jointsSeperator);

            _labelSeparator = GetLabelSeparator(_fixedValues.Label);
            _connectionSeparator.AddChild(_labelSeparator);

            // Left empty here; UpdateStreamIndicator clears and refills it whenever it is called.
            _streamSeparator = new SoSeparator();
            _streamSeparator.SetName("streamSeparator_" + _fixedValues.Label);
            _connectionSeparator.AddChild(_streamSeparator);

            // Dashed connections get no profile-direction arrow, and UpdateArrow keeps to the same
            // rule.
            if (!_fixedValues.IsDashed)
            {
                _arrowSeparator = GetIndicatorSeparator(IndicatorType.ProfileDirection, _fixedValues.IsFlipped, 0.6666f);
                _connectionSeparator.AddChild(_arrowSeparator);
            }

            if (_fixedValues.FlowDirection != FlowDirection.Undefined)
            {
                _flowDirectionSeparator = GetIndicatorSeparator(IndicatorType.FlowDirection, IsFlowDirectionFlipped(_fixedValues.FlowDirection), 0.3333f);
                _connectionSeparator.AddChild(_flowDirectionSeparator);
            }

            // The in/out marker sits at 10% of the length for Start and at 90% otherwise. It is
            // not rebuilt by Update, which is why RequiresRebuild checks this position.
            if (_fixedValues.EndPointMarkerPosition != EndPointPosition.Undefined)
            {
                var markerPosition = _fixedValues.EndPointMarkerPosition == EndPointPosition.Start ? 0.1f : 0.9f;
                _connectionSeparator.AddChild(GetIndicatorSeparator(IndicatorType.InOutLet, false, markerPosition));
            }

            _internalNodesSwitch = new SoSwitch();
            _connectionSeparator.AddChild(_internalNodesSwitch);

            var pickHandles = new List<IPickHandle>();
            // Each point gets its own separator and pick handle. Index 0 and the last index become
            // end points, and the rest go under _internalNodesSwitch.
            for (var idx = 0; idx < _oivPoints.Count; idx++)
            {
                CreatePointSeparator(idx, pickHandles);
            }
            _internalNodesSwitch.whichChild.Value = SoSwitch.SO_SWITCH_ALL;
            _connectionSeparator.AddChild(connectionColorForAutomation);

            _connectionSeparator.SetUserData("ConnectionViewObject");
            // The whole-connection pick is registered before the point handles.
            RegisterPickHandle(_connectionSeparator, CreatePick());
            pickHandles.ForEach(RegisterPickHandle);

            _isSelectedToggle = new ToggledProperty(selected);
            _isValidToggle = new ToggledProperty(invalid);
        }

        /// <summary>
        /// Needs at least one point: Min and Max throw on an empty sequence. The bounds span the
        /// smallest and largest X and Y of the model points, e.g. (0,5),(10,2) gives (0,2)-(10,5).
        /// </summary>
        public void Initialize(IConnectionUpdated updEvt, IDrawingCoordinateConverter converter)
        {
            _modelPoints = updEvt.Points;
            _oivPoints = _modelPoints.Select(converter.ConvertFromModelToOiv).ToImmutableList();

            var allX = _modelPoints.Select(p => p.X);
            var allY = _modelPoints.Select(p => p.Y);
            Bounds = new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(allX.Min(), allY.Min()), new Coordinates2D<ModelCT>(allX.Max(), allY.Max()));
        }

        /// <summary>
        /// Each vertex property is detached from its shape before it is disposed, so no shape is
        /// left pointing at a disposed node.
        /// </summary>
        public override void Remove()
        {
            foreach (var shape in _shapes)
            {
                var vertexProperty = shape.vertexProperty.Value;
                shape.vertexProperty.Value = null;
                if (vertexProperty != null && vertexProperty.IsDisposable)
                {
                    vertexProperty.Dispose();
                }
            }
            _wrappedViewObject.Remove();
            _modelPoints.Clear();
            _oivPoints.Clear();
            _shapes.Clear();
        }

        /// <summary>
        /// Point geometry and the end marker are baked in during Build and are not touched by
        /// Update, so a change to either needs a full rebuild.
        /// </summary>
        public bool RequiresRebuild(IConnectionUpdated updEvt)
        {
            return !_modelPoints.SequenceEqual(updEvt.Points) || _fixedValues.EndPointMarkerPosition != updEvt.EndPointMarkerPosition;
        }

        /// <summary>
        /// Highlight toggles are set first from the new event. Every other branch compares against
        /// the previous _fixedValues, which is overwritten only on the last line, so moving that
        /// assignment earlier would suppress all the incremental updates.
        /// </summary>
        public void Update(IConnectionUpdated updEvt, IDrawingCoordinateConverter converter, float selectionOffset)
        {
            _isSelectedToggle.IsSet = updEvt.IsSelected;
            _isValidToggle.IsSet = !updEvt.IsValid;

            // A colour, profile or legend change recomputes the coloured segments. A change to
            // IsCut alone rebuilds the line and joints from the existing segments, because only
            // the transparency differs.
            bool refresh = RequiresUpdateColor(updEvt);
            if (refresh)
                _combinedSegments = GetCombinedSegments(updEvt);

            if (refresh || updEvt.IsCut != _fixedValues.IsCut)
                Refresh(updEvt);

            if (!(_fixedValues.Label == null || _fixedValues.Label.Equals(updEvt.Label)) || (_fixedValues.Label == null && updEvt.Label != null))
                UpdateLabel(updEvt);

            if (!_fixedValues.IsDashed && _fixedValues.IsFlipped != updEvt.IsFlipped)
                UpdateArrow(updEvt);

            if (_fixedValues.FlowDirection != updEvt.FlowDirection)
                UpdateFlowDirection(updEvt);

            if (_fixedValues.IsSelected != updEvt.IsSelected)
                UpdatePickHandles(updEvt.IsSelected, selectionOffset);

            _fixedValues = updEvt;
        }

        /// <summary>
        /// Draws the fluid marker as a polyline overlay that starts at the marker's end of the
        /// connection and runs about 40 screen pixels along it. The length is shrunk to a third of
        /// the on-screen length when the line is short.
        /// </summary>
        public void UpdateStreamIndicator(IDrawingCoordinateConverter coordinateConverter, IScreenConvert screenConverter)
        {
            _streamSeparator.RemoveAllChildren();
            if (_fixedValues.FluidMarker is null || _fixedValues.FluidMarker.Position == EndPointPosition.Undefined)
            {
                return;
            }

            List<Coordinates2D<ModelCT>> points;
            List<Coordinates2D<OivCT>> oivPoints;
            if (_fixedValues.FluidMarker.Position == EndPointPosition.Start)
            {
                points = _modelPoints.ToList();
                oivPoints = _oivPoints.ToList();
            }
            else
            {
                // For an end-positioned marker both lists are reversed, so index 0 is the last
                // point and the overlay grows backwards from it.
                points = _modelPoints.Reverse().ToList();
                oivPoints = _oivPoints.Reverse().ToList();
            }

            var screenPoints = new Coordinates2D<ScreenCT>[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                screenPoints[i] = screenConverter.ModelToScreen(new Coordinates3D<ModelCT>(points[i].X, points[i].Y, 0));
            }
            var arrowPixelLength = 40f;
            float totalArrowLength = 0;

            // Needs at least one screen point, otherwise the array length is negative. Segment
            // lengths are measured in screen space so the overlay length is in pixels regardless
            // of zoom.
            float[] distances = new float[screenPoints.Length - 1];
            for (int i = 0; i < screenPoints.Length - 1; i++)
            {
                var v = screenPoints[i + 1] - screenPoints[i];
                distances[i] = (float)Math.Sqrt(v.X * v.X + v.Y * v.Y);
                totalArrowLength += distances[i];
            }

            var adaptiveScale = false;
            // Example: a 60 px line caps the overlay at 20 px and marks the scale as adaptive,
            // which later stops the dash pattern from being stretched.
            if (arrowPixelLength > totalArrowLength / 3.0)
            {
                arrowPixelLength = totalArrowLength / 3.0f;
                adaptiveScale = true;
            }

            // Find coordinate at position pixelLength from end of polygon line
            float index = 0;
            // index becomes a fractional point index where the overlay ends. Example: distances 30
            // and 100 with 40 px gives 10 px left after the first segment (index 1), then 1 +
            // 10/100 = 1.1.
            for (int i = 0; i < distances.Length; i++)
            {
                if (distances[i] < arrowPixelLength) // Subtract section to get to expected point
                {
                    arrowPixelLength -= distances[i];
                    ++index;
                    // Arrow pixel size can be larger than entire line, so 
                    // doesn't need to check if index out of bounds.
                    if (arrowPixelLength < 1)
                    {
                        break;
                    }
                }
                else
                {
                    index += arrowPixelLength / distances[i];
                    break;
                }
            }

            var points_3 = new SoCoordinate3();
            var z = _lineZValue + _decoratorZOffset;
            //leading point
            points_3.point[0] = new SbVec3f((float)oivPoints[0].X, (float)oivPoints[0].Y, z);
            //middle points
            int wholeIndex = (int)index;
            for (int i = 0; i < wholeIndex; i++)
            {
                points_3.point[i + 1] = new SbVec3f((float)((float)oivPoints[i + 1].X), (float)(oivPoints[i + 1].Y), z);
            }
            index -= wholeIndex;
            // A negligible fraction adds no interpolated point, so no vertex is repeated when the
            // overlay ends exactly on a polyline point.
            if (index > 1e-06)
            {
                points_3.point[wholeIndex + 1] = new SbVec3f(
                    (float)(oivPoints[wholeIndex].X + index * (oivPoints[wholeIndex + 1].X - oivPoints[wholeIndex].X)),
                    (float)(oivPoints[wholeIndex].Y + index * (oivPoints[wholeIndex + 1].Y - oivPoints[wholeIndex].Y))
                    , z);
            }

            var drawStyle = new SoDrawStyle();
            drawStyle.lineWidth.Value = 5;

            // Only non-continuous markers are dashed. The pattern is doubled only when the length
            // was not shrunk, so short overlays still show dashes.
            if (!_fixedValues.FluidMarker.IsContinuous)
            {
                drawStyle.linePattern.Value = 0x0FFF;
                if (!adaptiveScale)
                {
                    drawStyle.linePatternScaleFactor.Value = 2;
                }
            }
            drawStyle.SetUserData("LineStyleProperty");

            var material = new SoBaseColor();
            material.rgb.SetValue(_fixedValues.FluidMarker.Color.R / 255f, _fixedValues.FluidMarker.Color.G / 255f, _fixedValues.FluidMarker.Color.B / 255f);
            var lineStyle = new SoLineSet();
            // The vertex count is read from the coordinate node after filling, so it covers the
            // leading point, the whole points and the optional interpolated point.
            lineStyle.numVertices.SetValue(points_3.point.Count);
            _streamSeparator.AddChild(drawStyle);
            _streamSeparator.AddChild(points_3);
            _streamSeparator.AddChild(material);
            _streamSeparator.AddChild(lineStyle);
        }

        /// <summary>
        /// Only called for non-dashed connections, where Build created _arrowSeparator.
        /// </summary>
        private void UpdateArrow(IConnectionUpdated updEvt)
        {
            _connectionSeparator.RemoveChild(_arrowSeparator);
            _arrowSeparator = GetIndicatorSeparator(IndicatorType.ProfileDirection, updEvt.IsFlipped, 0.6666f);
            _connectionSeparator.AddChild(_arrowSeparator);
        }

        /// <summary>
        /// Handles both directions: a defined direction may become Undefined, which leaves no
        /// indicator, and Undefined may become defined, which creates one.
        /// </summary>
        private void UpdateFlowDirection(IConnectionUpdated updEvt)
        {
            if (_flowDirectionSeparator != null)
            {
                _connectionSeparator.RemoveChild(_flowDirectionSeparator);
                _flowDirectionSeparator = null;
            }
            if (updEvt.FlowDirection != FlowDirection.Undefined)
            {
                _flowDirectionSeparator = GetIndicatorSeparator(IndicatorType.FlowDirection, IsFlowDirectionFlipped(updEvt.FlowDirection), 0.3333f);
                _connectionSeparator.AddChild(_flowDirectionSeparator);
            }
        }

        private bool IsFlowDirectionFlipped(FlowDirection flowDirection)
        {
            // Only Forward keeps the segment direction; any other value points the arrow the
            // other way.
            return flowDirection != FlowDirection.Forward;
        }

        private void UpdateLabel(IConnectionUpdated updEvt)
        {
            _connectionSeparator.RemoveChild(_labelSeparator);
            _labelSeparator = GetLabelSeparator(updEvt.Label);
            _connectionSeparator.AddChild(_labelSeparator);
        }

        /// <summary>
        /// The new separators are appended at the end of the child list, so after a refresh the
        /// line and joints draw after the other decorators instead of in their Build position.
        /// </summary>
        private void Refresh(IConnectionUpdated updEvt)
        {
            _connectionSeparator.RemoveChild(_lineSeperator);
            _connectionSeparator.RemoveChild(_jointsSeperator);

            _lineSeperator = GetLinesSeparator(_combinedSegments, updEvt);
            _connectionSeparator.AddChild(_lineSeperator);

            _jointsSeperator = GetConnectingJointsSeparator(_combinedSegments, updEvt);
            _connectionSeparator.AddChild(_jointsSeperator);
        }

        /// <summary>
        /// Null-aware comparisons: a profile or legend that goes from null to a value counts as a
        /// change, and so does any difference reported by VectorEquals or Equals.
        /// </summary>
        private bool RequiresUpdateColor(IConnectionUpdated updEvt)
        {
            return _fixedValues.Color != updEvt.Color
                || !(_fixedValues.Profile == null || _fixedValues.Profile.VectorEquals(updEvt.Profile))
                || (_fixedValues.Profile == null && updEvt.Profile != null)
                || !(_fixedValues.Legend == null || _fixedValues.Legend.Equals(updEvt.Legend))
                || (_fixedValues.Legend == null && updEvt.Legend != null);
        }

        /// <summary>
        /// The switch holds a z translation followed by the decorator polyline, which is itself
        /// placed at _lineZValue, so the final height is z plus the line z.
        /// </summary>
        private SoSwitch GetDecoratorSwitch(IEnumerable<Coordinates2D<OivCT>> points, double z, int lineWidth, SoBaseColor color)
        {
            var sw = new SoSwitch();
            var translation = new SoTranslation();
            translation.translation.Value = new SbVec3f(0, 0, Convert.ToSingle(z));
            sw.AddChild(translation);

            sw.AddChild(GetDecoratorSeparator(points.To3D(_lineZValue), lineWidth, color));
            return sw;
        }

        /// <summary>
        /// All segments form one line strip. The vertices are the start of the first segment
        /// followed by the end of each segment, so n segments give n + 1 vertices, and PER_PART
        /// binding gives one colour per segment.
        /// </summary>
        private SoSeparator GetLinesSeparator(IReadOnlyCollection<LineSegment> combinedSegments, IConnectionUpdated update)
        {
            var separator = new SoSeparator();
            separator.SetName("lineSep_" + update.Label);
            var drawStyle = new SoDrawStyle();
            if (update.IsDashed)
            {
                drawStyle.linePattern.Value = 0x1FFF;
                drawStyle.linePatternScaleFactor.Value = 2;
            }
            drawStyle.lineWidth.Value = 4;
            drawStyle.SetUserData("LineStyleProperty");

            // Colours are packed RGBA with alpha in the low byte. The mask keeps RGB and ANDs the
            // alpha with 0x8F, so an opaque 0xFF becomes 0x8F when the connection is cut.
            var transModifier = update.IsCut ? 0xFFFFFF8Fu : 0xFFFFFFFFu;
            var orderedRGBA = combinedSegments.Select(x => x.Color & transModifier).ToArray();

            var vertex = new SoVertexProperty();
            vertex.vertex.SetValuesBuffer(
                combinedSegments.Select(x => x.PointAt(0)).Take(1)
                    .Concat(combinedSegments.Select(x => x.PointAt(1)))
                    .ToArray()
                );
            vertex.orderedRGBA.SetValuesBuffer(orderedRGBA);
            vertex.materialBinding.Value = SoVertexProperty.Bindings.PER_PART;

            var nonIndexedShape = new SoLineSet();

            nonIndexedShape.vertexProperty.Value = vertex;
            nonIndexedShape.SetUserData("ConnectionPointSet");
            _shapes.Add(nonIndexedShape);

            separator.AddChild(drawStyle);

            separator.AddChild(nonIndexedShape);

            // Zero-length segments are excluded so they do not count towards the connection's
            // dominant colour.
            SetupAutomationColor(combinedSegments.Where(s => !s.Length.Equals(0.0)).Select(x => x.Color).ToArray());

            return separator;
        }

        /// <summary>
        /// With no colours the automation node keeps its previous rgb and gets no user data tag.
        /// </summary>
        private void SetupAutomationColor(uint[] colors)
        {
            if (!colors.Any())
            {
                return;
            }

            var mainColor = FindMainColor(colors);
            // Unpacks the RGBA value: shifting by 24, 16 and 8 and truncating to a byte yields R,
            // G and B, and alpha is ignored.
            connectionColorForAutomation.rgb.SetValue((byte)(mainColor >> 24) / 255f, (byte)(mainColor >> 16) / 255f, (byte)(mainColor >> 8) / 255f);
            connectionColorForAutomation.SetUserData("ColorProperty");
        }

        private uint FindMainColor(uint[] colors)
        {
            // Most frequent colour. GroupBy keeps first-seen order and OrderByDescending is
            // stable, so on a tie the colour that appears first wins.
            return colors.GroupBy(s => s).OrderByDescending(s => s.Count()).First().Key;
        }

        private SoSeparator GetConnectingJointsSeparator(IEnumerable<LineSegment> combinedSegments, IConnectionUpdated update)
        {
            // The first point is skipped, so joints are drawn at every later point, including the
            // last end point.
            var connPoints = _oivPoints.To3D(_lineZValue).Skip(1).ToList();
            var separator = new SoSeparator();
            var vertex = new SoVertexProperty();
            vertex.vertex.SetValuesBuffer(connPoints.ToSbVec3f().ToArray());

            var transModifier = update.IsCut ? 0xFFFFFF8Fu : 0xFFFFFFFFu;
            // Each joint takes the colour of the first combined segment that has that point as an
            // endpoint; First throws if no segment matches.
            vertex.orderedRGBA.SetValuesBuffer(
                connPoints.Select(p => GetColor(combinedSegments, p) & transModifier).ToArray()
                );

            vertex.materialBinding.Value = SoVertexProperty.Bindings.PER_VERTEX;
            var pointSet = new SoPointSet();

            pointSet.vertexProperty.Value = vertex;
            _shapes.Add(pointSet);

            // Cut connections get their joints dimmed twice: by the alpha mask on the vertex
            // colours and by a 0.75 transparency material.
            if (update.IsCut)
            {
                var material = new SoMaterial();
                material.transparency.SetValue(.75f);
                separator.AddChild(material);
            }
            var drawStyle = new SoDrawStyle();
            drawStyle.pointSize.Value = 4;
            separator.AddChild(drawStyle);

            separator.AddChild(pointSet);
            return separator;
        }

        //FindPoint() , "x" is short for "x-axis" and "y" is short for "y-axis"
        private int FindPoint(double fraction, out float midX, out float midY)
        {
            double totalLength = 0;
            midX = 0;
            midY = 0;
            for (int i = 0; i < _oivPoints.Count - 1; i++)
            {
                totalLength += Math.Sqrt(Math.Pow(_oivPoints[i].X - _oivPoints[i + 1].X, 2) + Math.Pow(_oivPoints[i].Y - _oivPoints[i + 1].Y, 2));
            }
            var fractionLength = totalLength * fraction;
            totalLength = 0;
            var index = 0;
            for (int i = 0; i < _oivPoints.Count - 1; i++)
            {
                var length = Math.Sqrt(Math.Pow(_oivPoints[i].X - _oivPoints[i + 1].X, 2) + Math.Pow(_oivPoints[i].Y - _oivPoints[i + 1].Y, 2));
                totalLength += length;
                if (totalLength < fractionLength)
                {
                    continue;
                }
                index = i;
                // Position within segment i as a ratio of its length: the target length minus the
                // length accumulated before this segment, divided by this segment's length.
                double fractionIndex = (length - totalLength + fractionLength) / length;
                if (fractionIndex < 0.1)
                {
                    fractionIndex = 0.1;
                }

                if (fractionIndex > 0.9)
                {
                    fractionIndex = 0.9;
                }
                midX = (float)(_oivPoints[i].X + (_oivPoints[i + 1].X - _oivPoints[i].X) * fractionIndex);
                midY = (float)(_oivPoints[i].Y + (_oivPoints[i + 1].Y - _oivPoints[i].Y) * fractionIndex);
                break;
            }
            // A zero-length segment divides zero by zero, and the NaN result is replaced by 0.
            if (float.IsNaN(midX))
            {
                midX = 0;
            }
            if (float.IsNaN(midY))
            {
                midY = 0;
            }
            return index;
        }

        /// <summary>
        /// Callers read points xIndex and xIndex + 1, so a label or indicator needs at least two
        /// points.
        /// </summary>
        private SoSeparator GetLabelSeparator(string label)
        {
            // Get index of point 
            float midX;
            float midY;
            var xIndex = FindPoint(0.5, out midX, out midY);
            var labelSeparator = new SoSeparator();

            var translation = new SoTranslation();
            // The label is placed at the node layer's z rather than the line z.
            translation.translation.SetValue(midX, midY, LayerZValues.NodeLayerEnd);

            var sampleSegDir = new SbVec3f(
                (float)(_oivPoints[xIndex + 1].X - _oivPoints[xIndex].X),
                (float)(_oivPoints[xIndex + 1].Y - _oivPoints[xIndex].Y),
                0
                );

            var switchNode = GetLabelSwitch(label, sampleSegDir);

            // Each call replaces the toggle, so IsLabelVisible acts on the most recently built
            // label only.
            _isLabelVisibleToggle = new ToggledProperty(switchNode);

            labelSeparator.AddChild(translation);
            labelSeparator.AddChild(_scalar);
            labelSeparator.AddChild(switchNode);

            return labelSeparator;
        }

        private SoSeparator GetIndicatorSeparator(IndicatorType type, bool isFlipped, float position)
        {
            // Get index of point at the given fraction along the polygon
            float midX;
            float midY;
            var xIndex = FindPoint(position, out midX, out midY);
            var separator = new SoSeparator();

            var translation = new SoTranslation();
            translation.translation.SetValue(midX, midY, _lineZValue + _decoratorZOffset);

            // The rotation turns the +x axis onto this direction, so flipping swaps the segment's
            // start and end to point the indicator backwards.
            var sampleSegDir = isFlipped ?
                new SbVec3f(
                    (float)(_oivPoints[xIndex].X - _oivPoints[xIndex + 1].X),
                    (float)(_oivPoints[xIndex].Y - _oivPoints[xIndex + 1].Y),
                    0) :
                new SbVec3f(
                    (float)(_oivPoints[xIndex + 1].X - _oivPoints[xIndex].X),
                    (float)(_oivPoints[xIndex + 1].Y - _oivPoints[xIndex].Y),
                    0);

            var rotation = new SoRotation();
            rotation.rotation.Value = new SbRotation(new SbVec3f(1, 0, 0), sampleSegDir);

            var dataSep = new SoSeparator();
            dataSep.AddChild(rotation);

            // Flow direction uses the shared node from the wrapped view object, while
            // profile-direction arrows are built fresh on each call and added to _shapes.
            if (type == IndicatorType.FlowDirection)
                dataSep.AddChild(_flowDirection);
            else if (type == IndicatorType.ProfileDirection)
                dataSep.AddChild(CreateArrow());
            else
                dataSep.AddChild(CreateMarker());

            separator.AddChild(translation);
            // The shared screen scalar is inserted before the glyph, so the indicator is scaled as
            // a whole.
            separator.AddChild(_scalar);
            separator.AddChild(dataSep);

            return separator;
        }

        private SoSwitch GetLabelSwitch(string label, SbVec3f sampleDir)
        {
            // Perpendicular to the segment, flipped to point up. Example: direction (10,0) gives
            // (0,-10), flipped to (0,10), and scaled to an offset of (0,5). A vertical segment
            // (0,10) gives (10,0), so the label shifts right.
            var upwards = new SbVec3f(sampleDir.Y, -sampleDir.X, 0);
            if (upwards.Y < 0)
            {
                upwards = -upwards;
            }
            upwards.Normalize();
            var offset = 5 * upwards;
            var translation = new SoTranslation();
            translation.translation.Value = offset;
            var font = new SoFont();
            font.name.Value = CanvasStyle.GetStyle<string>(CanvasStyle.StyleKey.LabelFontName);
            font.size.Value = CanvasStyle.GetStyle<int>(CanvasStyle.StyleKey.LabelFontSize);
            var text = new SoText3();
            text.stringField.SetValue(label);
            text.justification.Value = SoText3.Justifications.LEFT;
            var myMaterialObject = CanvasStyle.ToSoBaseColorByCanvasStyle(CanvasStyle.StyleKey.LabelColor);
            SoSwitch sw = new SoSwitch();
            sw.AddChild(translation);
            sw.AddChild(myMaterialObject);
            sw.AddChild(font);
            sw.AddChild(text);
            return sw;
        }

        /// <summary>
        /// A legend-based gradient is used only when gradients are visible and a legend exists.
        /// GradientColor selects a continuous gradient, and any other style a discrete one.
        /// </summary>
        private IColorGradient GetColorGradient(IConnectionUpdated update, bool isGradientVisible)
        {
            var legend = update.Legend;
            if (isGradientVisible && legend != null)
            {
                return legend.Style == LegendStyle.GradientColor
                           ? (IColorGradient)new ContinuousColorGradient(legend)
                           : new DiscreteColorGradient(legend);
            }
            return new DefaultColorGradient();
        }

        private IReadOnlyCollection<LineSegment> GetCombinedSegments(IConnectionUpdated update)
        {
            // ToArgb shifted left by 8 drops the alpha and moves RGB up, and OR 0xFF adds opaque
            // alpha. Example: 0xFFFF0000 becomes 0xFF0000FF.
            var defaultColor = (uint)(update.Color.ToArgb() << 8 | 0xFF);
            var gradient = GetColorGradient(update, _isGradientVisible);
            var geographicSegments = GetGeographicSegments().ToList();
            var profileSegments = GetProfileSegments(gradient, update.Profile, defaultColor).ToList();
            var combinedSegments = LineSegment.Combine(geographicSegments, profileSegments, defaultColor).ToList();
            return combinedSegments;
        }

        /// <summary>
        /// Yields one segment per consecutive pair of scene points, so n points give n - 1 segments
        /// and fewer than two points give none.
        /// </summary>
        private IEnumerable<LineSegment> GetGeographicSegments()
        {
            using (var enumerator = _oivPoints.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    yield break;
                }
                var previousCoordinates = enumerator.Current;
                while (enumerator.MoveNext())
                {
                    yield return new LineSegment(previousCoordinates.ToSbVec3f(_lineZValue), enumerator.Current.ToSbVec3f(_lineZValue));
                    previousCoordinates = enumerator.Current;
                }
            }
        }

        /// <summary>
        /// Splits each profile segment by the colour ranges of the gradient. Example: values 0 to
        /// 10 over length 50 with a colour range 0 to 4 give a piece of 0.4 × 50 = 20.
        /// </summary>
        private IEnumerable<LineSegment> GetProfileSegments(IColorGradient gradient, IEnumerable<IProfileSegment> profile, uint defaultColor)
        {
            if (profile == null)
            {
                yield break;
            }
            foreach (var profileSegment in profile)
            {
                var profileSegmentRange = profileSegment.EndValue - profileSegment.StartValue;
                // A constant-value segment would make the fraction below divide by zero, so it
                // becomes one piece of its full length in the single colour for that value.
                if (Math.Abs(profileSegmentRange) < 1e-06)
                {
                    yield return new LineSegment(profileSegment.Length, gradient.GetColor(profileSegment.StartValue, defaultColor));
                    continue;
                }

                foreach (var colorSegment in gradient.GetSegments(profileSegment.StartValue, profileSegment.EndValue, defaultColor))
                {
                    var fraction = (colorSegment.EndValue - colorSegment.StartValue) / profileSegmentRange;
                    yield return new LineSegment(fraction * profileSegment.Length, colorSegment.Color);
                }
            }
        }

        private SoSeparator GetDecoratorSeparator(IEnumerable<Coordinates3D<OivCT>> connPoints, int lineWidth, SoBaseColor color)
        {
            // One coordinate node feeds both the line and the point set, so the points sit exactly
            // on the line vertices.
            var points3D = connPoints.ToSbVec3f().ToArray();
            var points_3 = new SoCoordinate3();
            for (int i = 0; i < points3D.Count(); i++)
            {
                points_3.point[i] = points3D[i];
            }

            // Create invalid line separator
            var lineSep = new SoSeparator();
            var invDrawStyle = new SoDrawStyle();
            invDrawStyle.lineWidth.Value = lineWidth;
            var invLineProp = new SoLineSet();
            invLineProp.numVertices.SetValue(points3D.Length);
            var lineSw = new SoSeparator();
            lineSw.AddChild(points_3);
            lineSw.AddChild(color);
            lineSw.AddChild(invDrawStyle);
            lineSw.AddChild(invLineProp);
            lineSep.AddChild(lineSw);

            // Create invalid point separator
            var pointSep = new SoSeparator();
            var invPointProp = new SoPointSet();
            invPointProp.numPoints.Value = points3D.Length;
            var pointDraw = new SoDrawStyle();
            // Points are drawn at the same size as the line width, filling the gaps at the
            // vertices of the thick line.
            pointDraw.pointSize.Value = lineWidth;
            var pointSw = new SoSeparator();
            pointSw.AddChild(points_3);
            pointSw.AddChild(pointDraw);
            pointSw.AddChild(color);
            pointSw.AddChild(invPointProp);
            lineSep.AddChild(pointSw);

            return lineSep;
        }

        private void CreatePointSeparator(int idx, ICollection<IPickHandle> pickHandles)
        {
            var separator = new SoSeparator();
            separator.SetUserData("ConnectionPointViewObject");

            var translation = new SoTranslation();
            // The point's z comes from the value range, based on the point count and this point's
            // index.
            var transZ = (float)ZValueRange.GetValue(_modelPoints.Count, idx);
            translation.translation.SetValue((float)_oivPoints[idx].X, (float)_oivPoints[idx].Y, transZ);
            separator.AddChild(translation);

            // End points get the fixed-size end glyph and are not scaled. Internal points get the
            // shared screen scalar plus the square node and live under the switch that
            // IsInternalNodesVisible controls.
            var isEndPoint = idx == 0 || idx == _oivPoints.Count - 1;
            if (isEndPoint)
            {
                // End points are not scalable
                separator.AddChild(_endPoint);
                _connectionSeparator.AddChild(separator);
            }
            else
            {
                separator.AddChild(_scalar);
                separator.AddChild(_internalNode);
                _internalNodesSwitch.AddChild(separator);
            }

            // Only the pick z gets the selection offset; the translation set above has already
            // taken the unraised value.
            if (_isSelected)
                transZ += _selectionOffset;

            pickHandles.Add(new PickHandle<SoSeparator>(separator, new PickedItem(_fixedValues.Id, "ConnectionRenderer.ConnectionPoint", default(Port), idx, transZ)));
        }

        private uint GetColor(IEnumerable<LineSegment> combinedSegments, Coordinates2D<OivCT> p)
        {
            return combinedSegments.First(s => s.IsEndPoint(p)).Color;
        }

        /// <summary>
        /// A 9 by 9 square around the origin, filled by a 4-vertex face set. It is outlined by a
        /// 5-vertex line set whose last vertex repeats the first to close the outline.
        /// </summary>
        private static SoSeparator CreateInternalNode()
        {
            var internalNode = new SoSeparator();

            var coords = new SoCoordinate3();
            const float size = 4.5f;
            coords.point[0] = new SbVec3f(-size, -size, 0);
            coords.point[1] = new SbVec3f(size, -size, 0);
            coords.point[2] = new SbVec3f(size, size, 0);
            coords.point[3] = new SbVec3f(-size, size, 0);
            coords.point[4] = new SbVec3f(-size, -size, 0);

            var inColor = new SoBaseColor();
            inColor.rgb.SetValue(1.0f, 0.8f, 0.9f);
            var outColor = new SoBaseColor();
            outColor.rgb.SetValue(1.0f, 0.0f, 0.0f);

            var intDrawStyle = new SoDrawStyle();
            intDrawStyle.lineWidth.Value = 1f;
            var intWFProp = new SoLineSet();
            intWFProp.numVertices.SetValue(5);
            var intPolyProp = new SoFaceSet();
            intPolyProp.numVertices.SetValue(4);

            internalNode.AddChild(coords);
            internalNode.AddChild(inColor);
            internalNode.AddChild(intPolyProp);
            internalNode.AddChild(outColor);
            internalNode.AddChild(intDrawStyle);
            internalNode.AddChild(intWFProp);

            return internalNode;
        }

        /// <summary>
        /// A black 8-pixel point is drawn first and a green 6-pixel point over it at the same spot,
        /// leaving a 1-pixel black ring.
        /// </summary>
        private static SoSeparator CreateEndPoint()
        {
            var endPoint = new SoSeparator();

            var coords = new SoCoordinate3();
            coords.point[0] = new SbVec3f(0, 0, 0);

            const float lineWidth = 6;
            const float lineWidth2 = 8;

            var endColor = new SoBaseColor();
            endColor.rgb.SetValue(0.0f, 1.0f, 0.0f);
            var endLineProp = new SoDrawStyle();
            endLineProp.pointSize.Value = lineWidth;
            var endVertProp = new SoPointSet();
            endVertProp.numPoints.Value = 1;

            var endBgColor = new SoBaseColor();
            endBgColor.rgb.SetValue(0.0f, 0.0f, 0.0f);
            var endBgLineProp = new SoDrawStyle();
            endBgLineProp.pointSize.Value = lineWidth2;
            var endBgVertProp = new SoPointSet();
            endBgVertProp.numPoints.Value = 1;

            endPoint.AddChild(coords);
            endPoint.AddChild(endBgColor);
            endPoint.AddChild(endBgLineProp);
            endPoint.AddChild(endBgVertProp);
            endPoint.AddChild(endColor);
            endPoint.AddChild(endLineProp);
            endPoint.AddChild(endVertProp);

            return endPoint;
        }

        /// <summary>
        /// A filled disc of radius 6 with a white triangle whose tip lies on +x, so the rotation in
        /// GetIndicatorSeparator points it along the segment.
        /// </summary>
        private SoSeparator CreateArrow()
        {
            const float d = 6;

            var output = new SoSeparator();

            // Create strip
            var segCount = 15;
            var arr = new SoTriangleStripSet();
            var prop = new SoVertexProperty();
            var vertices = 0;

            var angle = 2 * Math.PI / segCount;

            // The loop runs segCount + 1 times and i % segCount maps the last step back to angle
            // 0, closing the strip. Each step emits centre and rim vertices, 32 in all.
            for (var i = 0; i <= segCount; i++)
            {
                var angleModified = i % segCount * angle;
                var x = (float)(d * Math.Cos(angleModified));
                var y = (float)(d * Math.Sin(angleModified));
                prop.vertex.Set1Value(vertices++, 0, 0, 0);
                prop.vertex.Set1Value(vertices++, x, y, 0);
            }

            arr.numVertices.SetValue(vertices);
            arr.vertexProperty.Value = prop;
            _shapes.Add(arr);

            var bColor = new SoBaseColor();
            bColor.rgb.SetValue(System.Drawing.Color.DarkBlue.R / 255f, System.Drawing.Color.DarkBlue.G / 255f, System.Drawing.Color.DarkBlue.B / 255f);
            output.AddChild(bColor);
            output.AddChild(arr);

            // Create triangle center
            var triCoords = new SoCoordinate3();
            // The triangle's corners sit on a circle of radius 5.4, just inside the disc, at 0,
            // 120 and 240 degrees.
            var triSize = 0.9f * d;
            triCoords.point[0] = new SbVec3f(triSize, 0, 0);
            triCoords.point[1] = new SbVec3f((float)(triSize * Math.Cos(2 * Math.PI / 3)), (float)(triSize * Math.Sin(2 * Math.PI / 3)), 0);
            triCoords.point[2] = new SbVec3f((float)(triSize * Math.Cos(2 * 2 * Math.PI / 3)), (float)(triSize * Math.Sin(2 * 2 * Math.PI / 3)), 0);
            var tri = new SoTriangleSet();
            tri.numTriangles.Value = 1;

            var inColor = new SoBaseColor();
            inColor.rgb.SetValue(1.0f, 1.0f, 1.0f);

            output.AddChild(inColor);
            output.AddChild(triCoords);
            output.AddChild(tri);

            return output;
        }
    }
}

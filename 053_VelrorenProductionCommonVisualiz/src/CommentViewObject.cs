/*
 * Draws a text note in an Open Inventor scene. The comment is wrapped into lines and measured with
 * the entry's font, then drawn over a border, a white layer and a bar-colored layer, with a
 * highlight frame and a z lift that show on selection. Build must run once before anything else:
 * its measuring fixes _textSize and the _width and _height that UpdateBounds later turns into
 * model-space Bounds. Update applies selection, moves and cut state in place, while
 * RequiresRebuild reports a changed CommentEntry, which this object does not apply itself.
 */
using OIV.Inventor;
using OIV.Inventor.Actions;
using OIV.Inventor.Nodes;
using OIV.Inventor.SbLinear;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Media;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal class CommentViewObject : RendererViewObjectBase, ICommentViewObject
    {
        /// <summary>
        /// Build places this translation node in the tree with the first location and z, and Update
        /// later moves it in x and y without rebuilding anything.
        /// </summary>
        private readonly SoTranslation _trans = new SoTranslation();
        /// <summary>
        /// Build creates the font before any measuring, and both CalculateBoundingBox and the text
        /// group add this same node.
        /// </summary>
        private SoFont _font;
        private readonly float _selectionOffset;
        /// <summary>
        /// Holds the widest measured line width and the tallest line height. SetupLineSize replaces
        /// the start value and never lets either fall below 15, and every box size derives from it.
        /// </summary>
        private SbVec2f _textSize = new SbVec2f(CommentViewObject.MinBoxWidth, 11f);
        private float _zValue;
        /// <summary>
        /// Holds the last event applied; Update compares it with the incoming one before replacing
        /// it, so those comparisons see the previous state.
        /// </summary>
        private ICommentUpdated _fixedValues;
        /// <summary>
        /// CreateSelectedToggle builds this over both the z offset switch and the highlight switch,
        /// so one assignment in Update shows or hides both.
        /// </summary>
        private ToggledProperty _isSelectedToggle;
        /// <summary>
        /// Model location of the note, set only in Update; with _width and _height it feeds
        /// UpdateBounds.
        /// </summary>
        private double _startX;
        private double _startY;
        /// <summary>
        /// Screen-unit size of the border box, written by AddBlock during Build.
        /// </summary>
        private double _width;
        private double _height;
        /// <summary>
        /// These are the y and x insets of the border rectangle from the note origin.
        /// </summary>
        private const float HeightAdjustment = 4.5f;
        private const float WidthAdjustment = 3;
        private const float MinBoxHeight = 15f;
        private const float MinBoxWidth = 15;
        /// <summary>
        /// SetCut rewrites these two materials: the first precedes the white background, the second
        /// the bar-colored one.
        /// </summary>
        private SoMaterial _cutMaterial;
        private SoMaterial _backgroundMaterial;

        /// <summary>
        /// Only stores its inputs; no scene nodes exist until Build runs.
        /// </summary>
        public CommentViewObject(ICommentUpdated updEvt, IImmutableValueRange zRange, float selectionOffset)
        {
            _fixedValues = updEvt;
            ZValueRange = zRange;
            _selectionOffset = selectionOffset;
        }

        public IImmutableValueRange ZValueRange { get; private set; }

        /// <summary>
        /// Only UpdateBounds assigns this, so it stays unset after Build until the first Update.
        /// </summary>
        public Bounds<Coordinates2D<ModelCT>> Bounds { get; private set; }

        internal IViewObject WrappedViewObject { get; set; }

        /// <summary>
        /// Builds the node tree once, and a second call throws; later steps depend on values set by
        /// earlier ones.
        /// </summary>
        public void Build(IViewObject root, IDrawingCoordinateConverter converter)
        {
            if (WrappedViewObject != null)
            {
                throw new InvalidOperationException("Rendered object can only be initialized once.");
            }

            // SetupLineSize inside CreateMainSeparator measures the text with this font, so it
            // must exist first.
            _font = CreateFont();

            // CreateMainSeparator reads this view object's canvas style for the border color, so
            // it is created before that call.
            WrappedViewObject = root.Create();

            var theSeparator = (SoSeparator)WrappedViewObject.GetSoSeparator();
            var screenScalar = (SoScale)WrappedViewObject.ScreenScalar;
            var schematicLoc = converter.ConvertFromModelToOiv(_fixedValues.SchematicLocation);
            // The z level comes from the range once per build; later moves in Update reuse it,
            // so a moved note keeps the z of its first placement.
            _zValue = (float)ZValueRange.GetValue(2, 0);
            _trans.translation.Value = new SbVec3f((float)schematicLoc.X, (float)schematicLoc.Y, _zValue);
            var commentEntry = _fixedValues.CommentEntry;
            var commentLines = GetCommentLines(commentEntry);
            var commentPart = CreateMainSeparator(commentEntry, commentLines);
            var selectionOffsetSwitch = CreateSelectionOffsetSwitch();

            // CreatePick reads _zValue, so it must run after the z level is set above.
            RegisterPickHandle(theSeparator, CreatePick());

            // Runs after CreateMainSeparator because the frame size uses the _textSize measured
            // there; it also sets _isSelectedToggle.
            var selectedSwitch = CreateSelectedToggle(selectionOffsetSwitch, commentEntry, commentLines);

            // Child order matters: an SoSwitch does not isolate state, so the offset switch placed
            // first lifts every later child in z when switched on. The highlight frame comes last,
            // under the same translation and scale as the comment part.
            theSeparator.AddChild(selectionOffsetSwitch);
            theSeparator.AddChild(_trans);
            theSeparator.AddChild(screenScalar);
            theSeparator.AddChild(commentPart);
            theSeparator.AddChild(selectedSwitch);
            Automation.UserDataUtility.SetUserData(theSeparator, "CommentViewObject", "", "");
        }

        /// <summary>
        /// Wraps the given rectangle in a switch that draws it as an amber outline with line width
        /// 3 instead of a filled face.
        /// </summary>
        private static SoSwitch CreateHighlightSwitch(SoCoordinate3 coord, SoFaceSet faceSet)
        {
            var borderSwitch = new SoSwitch();
            var borderSep = new SoSeparator();

            var baseColor = new SoBaseColor();
            baseColor.rgb.SetValue(1f, 0.76f, 0f);

            var draw_style = new SoDrawStyle();
            draw_style.style.Value = SoDrawStyle.Styles.LINES;
            draw_style.lineWidth.Value = 3f;

            var pos = new SoTransform();
            pos.scaleFactor.SetValue(1f, 1f, 1f);

            borderSep.AddChild(baseColor);
            borderSep.AddChild(draw_style);
            borderSep.AddChild(pos);
            borderSep.AddChild(coord);
            borderSep.AddChild(faceSet);
            borderSwitch.AddChild(borderSep);

            Automation.UserDataUtility.SetUserData(borderSwitch, "HighlightProperty", "", "");
            return borderSwitch;
        }

        /// <summary>
        /// The switch holds only a z translation by the selection offset; it has no geometry and
        /// acts on the nodes that follow it.
        /// </summary>
        private SoSwitch CreateSelectionOffsetSwitch()
        {
            var trans = new SoTranslation();
            trans.translation.Value = new SbVec3f(0, 0, _selectionOffset);
            var selectionOffSwitch = new SoSwitch();
            selectionOffSwitch.AddChild(trans);
            return selectionOffSwitch;
        }

        /// <summary>
        /// The pick carries the comment id and the note's z level as its offset; the cast throws if
        /// the event does not implement IFeedEvent.
        /// </summary>
        public IPickedItem CreatePick()
        {
            var id = ((IFeedEvent)_fixedValues).Id;
            var getType = CommentRenderer.Comment;
            double offset = _zValue;

            return new PickedItem(id, getType, new Port(), -1, offset);
        }

        public override void Remove()
        {
            WrappedViewObject.Remove();
        }

        /// <summary>
        /// Only a changed CommentEntry (text, font, colors, characters per line) needs a new
        /// object; location, selection and cut changes go through Update.
        /// </summary>
        public bool RequiresRebuild(ICommentUpdated updateEvt)
        {
            return !(_fixedValues.CommentEntry.Equals(updateEvt.CommentEntry));
        }

        public void Update(ICommentUpdated updateEvt, IDrawingCoordinateConverter converter, IScreenConvert hostScreenConverter, bool isClusterChecked)
        {
            // Shows or hides the z offset and the highlight frame together.
            _isSelectedToggle.IsSet = updateEvt.IsSelected;

            // The comparison is made against the previous event, before _fixedValues is replaced
            // below.
            if (!_fixedValues.SchematicLocation.Equals(updateEvt.SchematicLocation))
            {
                var pos = converter.ConvertFromModelToOiv(updateEvt.SchematicLocation);
                // The x and y follow the new location while the z chosen in Build is kept.
                _trans.translation.SetValue((float)pos.X, (float)pos.Y, _zValue);
            }

            // Only the two background materials change here; each text line keeps the cut
            // transparency it was built with.
            if (_fixedValues.IsCut != updateEvt.IsCut)
            {
                SetCut(updateEvt.IsCut);
            }

            // This assignment must come after the comparisons above, which need the old values.
            _fixedValues = updateEvt;

            _startX = updateEvt.SchematicLocation.X;
            _startY = updateEvt.SchematicLocation.Y;

            UpdateBounds(hostScreenConverter);
        }

        /// <summary>
        /// The model size is the difference of two converted screen corners, so only the
        /// conversion's scale matters, not its origin. With a linear scale of 0.5, _width 45 and
        /// _height 36 give a 22.5 by 18 extent, with corners (startX, startY + 18) and (startX +
        /// 22.5, startY).
        /// </summary>
        public void UpdateBounds(IScreenConvert hostScreenConverter)
        {
            var bottomLeft = hostScreenConverter
                .ScreenToModel(new Coordinates2D<ScreenCT>(0d, 0d));

            var topRight = hostScreenConverter
                .ScreenToModel(new Coordinates2D<ScreenCT>(_width, _height));

            Bounds = new Bounds<Coordinates2D<ModelCT>>(
                new Coordinates2D<ModelCT>(_startX, _startY + (topRight.Y - bottomLeft.Y)),
                new Coordinates2D<ModelCT>(_startX + (topRight.X - bottomLeft.X), _startY));
        }

        private SoFont CreateFont()
        {
            var entry = _fixedValues.CommentEntry;
            var f = new SoFont();
            f.name.Value = entry.Font.Name;
            f.size.Value = entry.Font.Size;
            return f;
        }

        /// <summary>
        /// Adds the border rectangle below the origin. With _textSize (40, 15) and 2 lines it runs
        /// from (3, -4.5) to (48, -40.5), setting _width 45 and _height 36.
        /// </summary>
        private void AddBlock(SoSeparator boarderSep, int lineCount)
        {
            float yBoxOffset = HeightAdjustment;
            float boxHeight = yBoxOffset + GetBoxHeight(lineCount);

            float xBoxOffset = WidthAdjustment;
            float boxWidth = xBoxOffset + _textSize.X + 5;

            var coord = new SoCoordinate3();
            coord.point[0] = new SbVec3f(xBoxOffset, -yBoxOffset, 0);
            coord.point[1] = new SbVec3f(boxWidth, -yBoxOffset, 0);
            coord.point[2] = new SbVec3f(boxWidth, -boxHeight, 0);
            coord.point[3] = new SbVec3f(xBoxOffset, -boxHeight, 0);
            _width = boxWidth - xBoxOffset;
            _height = boxHeight - yBoxOffset;

            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);

            boarderSep.AddChild(coord);
            boarderSep.AddChild(faceSet);
        }

        /// <summary>
        /// Returns a filled rectangle from the origin down and right. With _textSize.X 40 and 2
        /// lines of height 18 it is 51 wide and 44.5 tall.
        /// </summary>
        private SoSeparator CreateBackground(SoBaseColor backColor, int lineCount,
            CommentEntry commentEntry)
        {
            var coord = new SoCoordinate3();
            float width = _textSize.X + 8 + WidthAdjustment;
            float height = 8.5f + GetBoxHeight(lineCount);
            coord.point[0] = new SbVec3f(0, 0, 0);
            coord.point[1] = new SbVec3f(0, -height, 0);
            coord.point[2] = new SbVec3f(width, -height, 0);
            coord.point[3] = new SbVec3f(width, 0, 0);
            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);
            var separator = new SoSeparator();
            separator.AddChild(backColor);
            separator.AddChild(coord);
            separator.AddChild(faceSet);
            return separator;
        }

        /// <summary>
        /// The frame is as wide as the background and 2.5 taller: 51 by 47 for the sizes in the
        /// example above.
        /// </summary>
        private SoSwitch CreateSelectedToggle(SoSwitch offsetZSwitch, CommentEntry commentEntry, string[] commentLines)
        {
            float width = _textSize.X + 8 + WidthAdjustment;
            float height = -(8.5f + GetBoxHeight(commentLines.Length) + 2.5f);
            var coord = new SoCoordinate3();
            coord.point[0] = new SbVec3f(0, 0, 0);
            coord.point[1] = new SbVec3f(width, 0, 0);
            coord.point[2] = new SbVec3f(width, height, 0);
            coord.point[3] = new SbVec3f(0, height, 0);
            var faceSet = new SoFaceSet();
            faceSet.numVertices.SetValue(4);
            var separator = CreateHighlightSwitch(coord, faceSet);

            _isSelectedToggle = new ToggledProperty(new[] { offsetZSwitch, separator });

            return separator;
        }

        /// <summary>
        /// Two lines with _textSize.Y 15 give 2 × (15 + 3) = 36.
        /// </summary>
        private float GetBoxHeight(int lineCount)
        {
            return ((float)lineCount * GetLineHeight());
        }

        private float GetLineHeight()
        {
            return _textSize.Y + 3;
        }

        /// <summary>
        /// Each line sits in its own separator so its translation, material and color do not carry
        /// over to the next line. Its transparency follows the color's alpha, or is full if the
        /// note was cut at build time.
        /// </summary>
        private SoGroup CreateEntry(float xOffset, float yOffset, string text, System.Windows.Media.Color medialColor)
        {
            var theSeparator = new SoSeparator();

            var trans = new SoTranslation();
            trans.translation.SetValue(xOffset, yOffset, 0);
            theSeparator.AddChild(trans);

            var textStrings = new SoText2();
            textStrings.stringField.SetValue(text);

            var material = new SoMaterial();
            theSeparator.AddChild(material);
            SetTransparentMaterial(medialColor, material, _fixedValues.IsCut);

            theSeparator.AddChild(Utilities.ColorUtility.ToSoBaseColor(medialColor));
            theSeparator.AddChild(textStrings);
            return theSeparator;
        }

        /// <summary>
        /// Nodes go into the result in this order: cut material, white layer, background material,
        /// bar-colored layer, border, then the text lines.
        /// </summary>
        private SoSeparator CreateMainSeparator(CommentEntry commentEntry, string[] commentLines)
        {
            // Must run first, because every size below reads _textSize.
            SetupLineSize(commentLines);

            var textColor = Utilities.ColorUtility
                .ToSoBaseColorByCanvasStyle(WrappedViewObject.CanvasStyle, CanvasStyle.StyleKey.LabelColor);
            var draw_style = new SoDrawStyle();

            draw_style.style.Value = SoDrawStyle.Styles.LINES;
            draw_style.lineWidth.Value = 1f;

            var frontRectSep = new SoSeparator();
            frontRectSep.AddChild(textColor);
            frontRectSep.AddChild(draw_style);

            AddBlock(frontRectSep, commentLines.Length);

            var frontEntrySep = new SoSeparator();
            frontEntrySep.AddChild(_font);

            // Allow space between top and first line
            float yoffset = -_textSize.Y - 3;
            // Baselines step down by the line height: with _textSize.Y 15 they sit at -18, -36,
            // -54, and so on, all 5 units in from the left edge.
            float xoffset = 5;
            foreach (var line in commentLines)
            {
                var entry = CreateEntry(xoffset, yoffset, line, commentEntry.Color);

                Automation.UserDataUtility.SetUserData(entry, "CommentEntryViewObject", "", "");

                frontEntrySep.AddChild(entry);

                yoffset -= GetLineHeight();
            }

            var backRectSep = new SoSeparator();

            _cutMaterial = new SoMaterial();
            backRectSep.AddChild(_cutMaterial);

            backRectSep.AddChild(CreateBackground(Utilities.ColorUtility.ToSoBaseColor(Colors.White), commentLines.Length, commentEntry));

            _backgroundMaterial = new SoMaterial();
            backRectSep.AddChild(_backgroundMaterial);
            backRectSep.AddChild(CreateBackground(Utilities.ColorUtility.ToSoBaseColor(commentEntry.BarColor), commentLines.Length, commentEntry));

            backRectSep.AddChild(frontRectSep);
            backRectSep.AddChild(frontEntrySep);

            // SetCut needs both materials created above; this applies the initial cut state.
            SetCut(_fixedValues.IsCut);

            return backRectSep;
        }

        /// <summary>
        /// An alpha of 255 gives transparency 0 (opaque), 0 gives 1, and 128 gives 127/255, about
        /// 0.5.
        /// </summary>
        private void SetTransparentMaterial(Color commentEntryBarColor, SoMaterial material, bool isCut)
        {
            if (isCut)
            {
                material.transparency.SetValue(1f);
            }
            else
            {
                material.transparency.SetValue((255 - commentEntryBarColor.A) / 255f);
            }
        }

        /// <summary>
        /// When cut, the white layer gets 0.75 transparency and the bar-colored layer becomes fully
        /// transparent. When not cut, the white layer is opaque again and the bar layer uses its
        /// color's alpha.
        /// </summary>
        private void SetCut(bool isCut)
        {
            _cutMaterial.transparency.SetValue(isCut ? 0.75f : 0.0f);
            SetTransparentMaterial(_fixedValues.CommentEntry.BarColor, _backgroundMaterial, isCut);
        }

        private string[] GetCommentLines(CommentEntry commentEntry)
        {
            return Split(commentEntry.Comment, commentEntry.CharactersPerLine);
        }

        private static string[] Split(string input, int maxLineLength)
        {
            List<string> lines = new List<string>();

            // When the text holds any '\r' it is split on '\r', and the '\n' of each "\r\n" pair
            // lands at the start of the next piece, where the loop strips it; otherwise the split
            // is on '\n'.
            char newLineString = FindNewLineString(input);

            var splitInput = input.Split(newLineString);
            foreach (var stringToSplit in splitInput)
            {
                string rawString = stringToSplit.Replace("\n", string.Empty).Replace("\r", string.Empty);
                // Blank and whitespace-only pieces stay as their own lines so that gaps between
                // paragraphs survive. An empty comment yields one blank line, because string.Split
                // always returns at least one piece.
                if (string.IsNullOrWhiteSpace(rawString))
                {
                    lines.Add(rawString);
                }
                else
                {
                    lines.AddRange(SplitToLines(rawString, maxLineLength));
                }
            }
            return lines.ToArray();
        }

        private static string[] SplitToLines(string stringToSplit, int maximumLineLength)
        {
            // An empty sentinel word is appended so the aggregate also handles the real last word.
            // It triggers the final chop of an over-long word and leaves a trailing space or an
            // empty entry, which the block below removes.
            var words = stringToSplit.Split(' ').Concat(new[] { "" }).ToList();

            var result = words
                .Skip(1)
                .Aggregate(words.Take(1).ToList(), (a, w) =>
                {
                    var last = a.Last();

                    // A word longer than the limit is cut into chunks of the limit: with limit 5,
                    // "abcdefghijkl" becomes "abcde", "fghij", "kl".
                    while (last.Length > maximumLineLength)
                    {
                        a[a.Count - 1] = last.Substring(0, maximumLineLength);
                        last = last.Substring(maximumLineLength);
                        a.Add(last);
                    }

                    // A word joins the current line only if the joined text stays within the
                    // limit; with limit 10, "ab" and "cd" become "ab cd".
                    var test = last + " " + w;

                    if (test.Length > maximumLineLength)
                    {
                        a.Add(w);
                    }
                    else
                    {
                        a[a.Count - 1] = test;
                    }

                    return a;
                });

            // The sentinel leaves either an empty last entry, when it did not fit, or a last line
            // ending in one space. For example, "ab cd" ends as "ab cd " and is trimmed back to
            // "ab cd".
            if (result.Any())
            {
                var last = result.Last();
                if (last.Length == 0)
                {
                    result.RemoveAt(result.Count - 1);
                }
                else
                {
                    result[result.Count - 1] = last.Remove(last.Length - 1);
                }
            }

            return result.ToArray();
        }

        private static char FindNewLineString(string input)
        {
            if (input.Contains("\r"))
            {
                return '\r';
            }
            else
            {
                return '\n';
            }
        }

        /// <summary>
        /// Keeps the widest width and tallest height of all lines, each with a floor of 15. If no
        /// height was measured, as with only blank lines, a single "A" is measured so the rows
        /// still get a text height.
        /// </summary>
        private void SetupLineSize(string[] lines)
        {
            float maxX = 0;
            float maxY = 0;
            foreach (var line in lines)
            {
                CalculateBoundingBox(line, ref maxX, ref maxY);
            }
            if (maxY <= 0 || maxY <= 0)
            {
                CalculateBoundingBox("A", ref maxX, ref maxY);
            }
            _textSize.X = Math.Max(MinBoxWidth, maxX);
            _textSize.Y = Math.Max(MinBoxHeight, maxY);
        }

        private void CalculateBoundingBox(string line, ref float maxX, ref float maxY)
        {
            var separator = new SoSeparator();
            separator.AddChild(_font);
            var textStrings = new SoText2();
            textStrings.stringField.SetValue(line);
            separator.AddChild(textStrings);
            // Measures one line drawn alone with the shared font; only the box extents are used,
            // so its position does not matter.
            var action = new SoGetBoundingBoxAction(new SbViewportRegion(new SbVec2i32(2)));
            action.Apply(separator);
            var box = action.GetBoundingBox();
            maxX = Math.Max(maxX, box.Max.X - box.Min.X);
            maxY = Math.Max(maxY, box.Max.Y - box.Min.Y);
        }
    }
}

/*
 * Shows a collapsible list of annotation text next to a network node. The list has a header row
 * carrying the node's name and a collapse handle, then one row per annotation display, each with a
 * padded short name followed by its value. The constructor builds the rows and gives them all one
 * width. It places the list at the owner's centre plus a stored offset, then observes the owner so
 * the list follows its bounds changes. Collapsing hides every row but the header and recursively
 * collapses nested lists, saving their state in WasExpanded so that Expand can restore it.
 * Collapse, Expand and the end of a drag all write the offset and the collapsed flag through the
 * owner's layout service, and ChangeValue replays the custom change codes for undo and redo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velroren.Production.Engineering.LogicalNetwork.Nodes;
using Northwoods.Go;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.LogicalNetwork.Annotations
{
    [Serializable]
    public sealed class GoAnnotationObject : GoListGroup, IGoCollapsible, IDraggable
    {
        /// <summary>
        /// Custom subhints are passed to Changed and matched in ChangeValue, so they must stay
        /// distinct from the codes the base Go classes use.
        /// </summary>
        public const int ChangedChildIndentation = 13765;

        public const int ChangedIsExpanded = 13766;

        public const int ChangedWasExpanded = 13767;

        /// <summary>
        /// A lower bound: the name column is max(longest short name + 1, 5) characters wide.
        /// </summary>
        private const int MinVariableNameLength = 5;

        /// <summary>
        /// Subhint that Changed watches for, so that rows inserted after construction get indented.
        /// </summary>
        private const int InsertedObjectHint = 1051;

        /// <summary>
        /// Subhint from the observed owner that makes OnObservedChanged reposition the list.
        /// </summary>
        private const int BoundsChangedHint = 1001;

        private readonly NodeBase _owner;

        /// <summary>
        /// Supplies the offset from the owner's centre and the initial collapsed flag. It is read
        /// by UpdateLocation, Collapse, Expand and InitializeAnnotations.
        /// </summary>
        private AnnotationLocation _annotationSettings;

        /// <summary>
        /// Exists only between StartDragging and StopDragging, and its null state guards both
        /// methods against repeated calls.
        /// </summary>
        private GoLink _dashedLink;

        /// <summary>
        /// Indentation added per nesting level; FindTotalIndentation sums it up the parent chain.
        /// </summary>
        private float _childIndentation = 12f;

        private bool _isExpanded = true;

        private IEnumerable<IAnnotationDisplay> _equipmentAnnotationDisplays;

        /// <summary>
        /// Width in characters of the name column; CalculateVariableTableLength sets it, and row
        /// padding and SetTableWidth use it.
        /// </summary>
        private int _maximumVariableNameLength;

        /// <summary>
        /// Width in characters of the value column, raised when needed so the title fits across
        /// both columns.
        /// </summary>
        private int _maximumVariableValueLength;

        /// <summary>
        /// Set by a parent's Collapse just before it collapses this list, so the parent's Expand
        /// only re-expands lists that were open.
        /// </summary>
        private bool _wasExpanded = true;

        public GoAnnotationObject(NodeBase owner, string name, IEnumerable<IAnnotationDisplay> equipmentAnnotationDisplays, AnnotationLocation annotationSettings)
        {
            _owner = owner;
            _equipmentAnnotationDisplays = equipmentAnnotationDisplays;
            _annotationSettings = annotationSettings;
            // While Initializing is true, Changed skips the post-construction indentation for the
            // rows added during setup.
            Initializing = true;
            Copyable = false;
            Deletable = false;
            DragsNode = false;
            TopLeftMargin = new SizeF(0f, 0f);
            BottomRightMargin = new SizeF(0f, 0f);
            InitializeAnnotations(name);
            Initializing = false;
            // Lays out only after Initializing is cleared, so the layout runs once with all rows
            // in place.
            LayoutChildren(null);
            // Registering last means bounds changes on the owner reach OnObservedChanged only once
            // the list is fully built.
            _owner.AddObserver(this);
        }

        public bool Collapsible
        {
            // Always collapsible; the setter ignores its value.
            get{return true;}
            set{}
        }

        public bool IsExpanded => _isExpanded;

        public GoAnnotationObject ParentList => Parent as GoAnnotationObject;

        private float ChildIndentation
        {
            get{return _childIndentation;}
            set
            {
                float oldChildIndentation = _childIndentation;
                // Differences under 0.001 and negative values are ignored, so only real changes
                // are recorded; MakeRect packs the float into the rectangles that ChangeValue
                // later reads back with GetFloat.
                if (Math.Abs(oldChildIndentation - value) > 0.001 && value >= 0.0)
                {
                    _childIndentation = value;
                    Changed(ChangedChildIndentation, 0, null, MakeRect(oldChildIndentation), 0, null, MakeRect(value));
                }
            }
        }

        /// <summary>
        /// Child 0 is the header row that InitializeAnnotations adds first. If child 0 is not a
        /// GoAnnotationRow, this is null.
        /// </summary>
        private GoAnnotationRow Header => this[0] as GoAnnotationRow;

        private bool WasExpanded
        {
            get{return _wasExpanded;}
            set
            {
                bool old = _wasExpanded;
                if (old != value)
                {
                    _wasExpanded = value;
                    Changed(ChangedWasExpanded, 0, old, NullRect, 0, value, NullRect);
                }
            }
        }

        /// <summary>
        /// Single-clicking on a annotation list expands or collapses it, recursively.
        /// </summary>
        public override bool OnSingleClick(GoInputEventArgs evt, GoView view)
        {
            if (IsExpanded)
            {
                Collapse();
            }
            else
            {
                Expand();
            }
            // The toggle runs first, and the base result is then returned unchanged.
            return base.OnSingleClick(evt, view);
        }

        /// <summary>
        /// Indents items that are added after initialization.
        /// </summary>
        public override void Changed(int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
        {
            // Indents by the summed ChildIndentation of this list and its list ancestors. For
            // example, with the default 12 per level, a list nested in one other list indents a
            // new row by 24.
            if (subhint == InsertedObjectHint && !Initializing)
            {
                GoObject obj = newVal as GoObject;
                if (obj != null)
                {
                    var indent = FindTotalIndentation(this);
                    SetIndentation(obj, indent);
                }
            }
            base.Changed(subhint, oldI, oldVal, oldRect, newI, newVal, newRect);
        }

        public override void ChangeValue(GoChangedEventArgs e, bool undo)
        {
            switch (e.SubHint)
            {
                case ChangedChildIndentation:
                    ChildIndentation = e.GetFloat(undo);
                    break;
                case ChangedIsExpanded:
                    _isExpanded = (bool)e.GetValue(undo);
                    break;
                case ChangedWasExpanded:
                    WasExpanded = (bool)e.GetValue(undo);
                    break;
                default:
                    base.ChangeValue(e, undo);
                    break;
            }
        }

        public void Collapse()
        {
            // The stored offset and collapsed flag are written before the early return, so they
            // are saved even when the list is already collapsed.
            _owner.LayoutService.SetAnnotationLocation(_owner.Presentation.DurableId, _annotationSettings.XOffset, _annotationSettings.YOffset, true);
            if (!IsExpanded) return;

            GoObject first = Header;
            foreach (GoObject obj in this)
            {
                // The header stays visible so the collapsed list can still be clicked to expand.
                if ((object)obj != first)
                {
                    if (obj is GoAnnotationObject annotationObject)
                    {
                        // The child's state must be saved before its own Collapse sets IsExpanded
                        // to false.
                        annotationObject.WasExpanded = annotationObject.IsExpanded;
                        annotationObject.Collapse();
                    }
                    obj.Visible = false;
                    obj.Printable = false;
                }
            }
            _isExpanded = false;
            // Records old and new values for undo; LayoutChildren then lets LayoutItem drop the
            // hidden rows out of the stack.
            Changed(ChangedIsExpanded, 0, true, NullRect, 0, false, NullRect);
            LayoutChildren(null);
        }

        public void DisposeControl()
        {
            _owner.RemoveObserver(this);
        }

        public void Expand()
        {
            _owner.LayoutService.SetAnnotationLocation(_owner.Presentation.DurableId, _annotationSettings.XOffset, _annotationSettings.YOffset, false);
            if (IsExpanded) return;

            // Nested lists are expanded only if WasExpanded shows they were open before the parent
            // collapsed. Every child, including the header, is made visible again.
            foreach (GoObject obj in this)
            {
                if (obj is GoAnnotationObject annotationObject && annotationObject.WasExpanded)
                {
                    annotationObject.Expand();
                }
                obj.Visible = true;
                obj.Printable = true;
            }
            _isExpanded = true;
            Changed(ChangedIsExpanded, 0, false, NullRect, 0, true, NullRect);
            LayoutChildren(null);
        }

        /// <summary>
        /// In a vertical layout, hidden items take up no space.
        /// </summary>
        public override float LayoutItem(int i, RectangleF cell)
        {
            GoObject obj = this[i];
            // A hidden item is tucked just above its cell, and returning cell.Y unchanged gives
            // the next item the same slot, so the item takes no height.
            if (obj != null && Orientation == Orientation.Vertical && !obj.Visible)
            {
                obj.Position = new PointF(cell.X, cell.Y - obj.Height);
                return cell.Y;
            }
            return base.LayoutItem(i, cell);
        }

        public void StartDragging()
        {
            if (_dashedLink != null) return;

            // This temporary node at the owner's location only supplies a start port for the
            // dashed link and is not added to the document here.
            GoBasicNode fakeNode = new GoBasicNode
            {
                Location = new PointF(_owner.Location.X, _owner.Location.Y)
            };
            
            _dashedLink = new GoLink();
            Pen p = new Pen(Color.Purple, 2) {DashStyle = System.Drawing.Drawing2D.DashStyle.Dash};
            _dashedLink.Pen = p;
            _dashedLink.FromPort = fakeNode.Port;
            // The link ends at the last port of the header row.
            _dashedLink.ToPort = Header.Ports.Last;

            Document.Add(_dashedLink);
        }

        public void StopDragging()
        {
            if (_dashedLink == null) return;

            Document.Remove(_dashedLink);
            _dashedLink = null;

            // Saves the offset the list was dragged to, together with the current collapsed flag.
            UpdateAnnotationSettings();
        }

        public void UpdateTitle(string name)
        {
            Header.Text = name;
            // Recomputes the column widths because a longer title can widen the value column.
            // Existing row text is not re-padded, only the row widths change.
            CalculateVariableTableLength(name);
            SetTableWidth();
        }
        #region Overrides of GoObject
        /// <summary>Called to handle changes that an observed object (if this is an observer) has been modified.</summary>
        /// <param name="observed">the <see cref="T:Northwoods.Go.GoObject" /> that was modified and about which the event is reported.</param>
        /// <param name="subhint">a modification code</param>
        /// <param name="oldI">an old integer, such as a property enumeration</param>
        /// <param name="oldVal">an old <see cref="T:System.Object" />, such as a string</param>
        /// <param name="oldRect">an old rectangle that captures location and size</param>
        /// <param name="newI">a new integer, such as a property enumeration</param>
        /// <param name="newVal">a new object, such as a string</param>
        /// <param name="newRect">a new rectangle that captures location and size</param>
        protected override void OnObservedChanged(GoObject observed, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
        {
            // The base handling runs first; only the bounds-change subhint moves the list.
            base.OnObservedChanged(observed, subhint, oldI, oldVal, oldRect, newI, newVal, newRect);
            switch (subhint)
            {
                case BoundsChangedHint:
                    UpdateLocation(observed);
                    break;
            }
        }
        #endregion

        private void UpdateLocation(GoObject owner)
        {
            // Location is the owner's centre plus the stored offsets.
            Location = new PointF((float)(owner.Center.X + _annotationSettings.XOffset), (float)(owner.Center.Y + _annotationSettings.YOffset));
        }

        private static GoAnnotationRow MakeItem(string text, Color textColor)
        {
            GoAnnotationRow item = new GoAnnotationRow();
            item.Init(textColor, text, false);
            return item;
        }

        private void CalculateVariableTableLength(string name)
        {
            _maximumVariableValueLength = 0;
            // With no displays, the value width stays 0 and the early return leaves the name width
            // at its previous value.
            if (_equipmentAnnotationDisplays == null) return;

            int variableNameMaxLength = 0;
            foreach (var annotationDisplay in _equipmentAnnotationDisplays)
            {
                if (annotationDisplay.Value.Length > _maximumVariableValueLength)
                {
                    _maximumVariableValueLength = annotationDisplay.Value.Length;
                }

                if (annotationDisplay.ShortName.Length > variableNameMaxLength)
                {
                    variableNameMaxLength = annotationDisplay.ShortName.Length;
                }
            }
            // Example: a longest short name of 3 gives 5, and one of 10 gives 11. The names are
            // padded to this width, and values start right after it.
            _maximumVariableNameLength = Math.Max(variableNameMaxLength + 1, MinVariableNameLength);

            // Ensures name fits/row
            var minimumLength = name.Length + 2;
            // Widens the value column so the name and value columns together span at least the
            // title length plus 2. For example, a 20-character title with a 5-character name
            // column gives a minimum of 22, so the value column becomes at least 17.
            if (_maximumVariableValueLength < (minimumLength - _maximumVariableNameLength))
            {
                _maximumVariableValueLength = minimumLength - _maximumVariableNameLength;
            }
        }

        /// <summary>
        /// Returns the width of the first item found depth-first, using a row's background width.
        /// Nested lists that report no width are skipped, and -1 means the list has no items.
        /// </summary>
        private float FindItemWidth()
        {
            foreach (GoObject obj in this)
            {
                if (obj is GoAnnotationObject listItem)
                {
                    float width = listItem.FindItemWidth();
                    if (width > 0f) return width;
                    continue;
                }
                if (obj is GoAnnotationRow item)
                    return item.Background.Width;
                return obj.Width;
            }
            return -1f;
        }

        /// <summary>
        /// Adds ChildIndentation for obj and for each GoAnnotationObject ancestor; other parents
        /// add nothing, but the walk continues through them to the root.
        /// </summary>
        private float FindTotalIndentation(GoObject obj)
        {
            float numberOfSpacesTotal = 0;
            if (obj != null)
            {
                GoAnnotationObject annotationObject = obj as GoAnnotationObject;
                if (annotationObject != null)
                {
                    numberOfSpacesTotal += annotationObject.ChildIndentation;
                }

                var parent = obj.Parent;
                numberOfSpacesTotal += FindTotalIndentation(parent);
            }

            return numberOfSpacesTotal;
        }

        private void InitializeAnnotations(string name)
        {
            UpdateLocation(_owner);

            GoAnnotationRow header = new GoAnnotationRow();
            header.Init(Color.Black, name, true);
            Add(header);

            CalculateVariableTableLength(name);
            // These rows are added while Initializing is set, so Changed does not indent them.
            // User-specified values are drawn in purple. With a 5-character name column, a short
            // name of 3 characters is padded with 2 spaces before its value.
            foreach (var annotationDisplay in _equipmentAnnotationDisplays)
            {
                var color = annotationDisplay.IsUserSpecified ? Color.Purple : Color.Black;
                Add(MakeItem(annotationDisplay.ShortName.PadRight(_maximumVariableNameLength) + annotationDisplay.Value.PadRight(_maximumVariableValueLength), color));
            }
            SetTableWidth();

            // Starts collapsed if the stored settings say so; Collapse also writes the settings
            // back.
            if (_annotationSettings.Collapsed)
            {
                Collapse();
            }
        }

        /// <summary>
        /// The header gets w and every other child gets w plus ChildIndentation; nested lists pass
        /// that larger value on to their own children.
        /// </summary>
        private void SetAllIndentation(float w)
        {
            GoAnnotationRow hdr = Header;
            foreach (GoObject obj in this)
            {
                if ((object)obj == hdr)
                {
                    SetIndentation(obj, w);
                }
                else
                {
                    SetIndentation(obj, w + ChildIndentation);
                }
            }
        }

        private void SetAllItemWidth(float w)
        {
            foreach (GoObject obj in this)
            {
                SetItemWidth(obj, w);
            }
        }

        /// <summary>
        /// Nested lists recurse through SetAllIndentation, rows set their own Indentation, and any
        /// other object is left alone.
        /// </summary>
        private void SetIndentation(GoObject obj, float w)
        {
            GoAnnotationRow item;

            GoAnnotationObject listItem = obj as GoAnnotationObject;
            if (listItem == null)
            {
                item = obj as GoAnnotationRow;
                if (item == null) return;
            }
            else
            {
                listItem.SetAllIndentation(w);
                return;
            }
            item.Indentation = w;
        }

        /// <summary>
        /// Nested lists recurse, rows resize only their background, and any other object has its
        /// Width set directly.
        /// </summary>
        private void SetItemWidth(GoObject obj, float w)
        {
            GoAnnotationObject listItem = obj as GoAnnotationObject;
            if (listItem != null)
            {
                listItem.SetAllItemWidth(w);
                return;
            }

            GoAnnotationRow item = obj as GoAnnotationRow;
            if (item != null)
            {
                item.Background.Width = w;
                return;
            }
            obj.Width = w;
        }

        private void SetTableWidth()
        {
            // Measures a run of 'W's in the rows' monospaced font, one per column character plus
            // one. For example, columns of 5 and 17 give 23 characters, and every row then gets
            // that width.
            GoText temporaryText = new GoText()
            {
                Font = GoAnnotationRow.CreateFont(),
                Wrapping = false,
                Text = new string('W', _maximumVariableNameLength + _maximumVariableValueLength + 1) // Plus one for ' '
            };
            SetAllItemWidth(temporaryText.Width);
        }

        private void UpdateAnnotationSettings()
        {
            // The offset is stored from the owner's centre, together with the current collapsed
            // state. The layout service writes them in its own transaction to the annotation
            // location that _annotationSettings reads, so Collapse and Expand then store this offset.
            _owner.LayoutService.SetAnnotationLocation(_owner.Presentation.DurableId, Location.X - _owner.Center.X, (Location.Y - _owner.Center.Y), !IsExpanded);
        }
    }
}

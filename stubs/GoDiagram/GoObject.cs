// Stand-in for Northwoods GoDiagram (Windows Forms), which can't be had here: the diagram object
// model that 071 calls. Objects keep their bounds, flags, children and observers for real; Paint
// draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Northwoods.Go
{
    /// <summary>The base of every diagram object: bounds, flags, parent, layer and observers.</summary>
    [Serializable]
    public class GoObject
    {
        // Spots (where on an object a point lies).
        public const int NoSpot = 0;
        public const int Middle = 1;
        public const int TopLeft = 2;
        public const int TopRight = 4;
        public const int BottomRight = 8;
        public const int BottomLeft = 16;
        public const int TopCenter = 32;
        public const int MiddleTop = TopCenter;
        public const int MiddleRight = 64;
        public const int Right = MiddleRight;
        public const int BottomCenter = 128;
        public const int MiddleBottom = BottomCenter;
        public const int MiddleLeft = 256;
        public const int Left = MiddleLeft;

        // Change hints (sub hints of Changed).
        public const int ChangedBounds = 1001;
        public const int ChangedVisible = 1003;
        public const int InsertedObject = 1051;
        public const int RemovedObject = 1052;

        public static readonly RectangleF NullRect = new RectangleF();

        private RectangleF _bounds = new RectangleF(0, 0, 10, 10);
        private List<GoObject> _observers;

        public virtual RectangleF Bounds
        {
            get => _bounds;
            set
            {
                var old = _bounds;
                if (old == value)
                    return;
                _bounds = value;
                OnBoundsChanged(old);
                Changed(ChangedBounds, 0, null, old, 0, null, value);
            }
        }

        public PointF Position
        {
            get => Bounds.Location;
            set => Bounds = new RectangleF(value, Bounds.Size);
        }

        public virtual PointF Location
        {
            get => Position;
            set => Position = value;
        }

        public PointF Center
        {
            get => GetSpotLocation(Middle);
            set => SetSpotLocation(Middle, value);
        }

        public SizeF Size
        {
            get => Bounds.Size;
            set => Bounds = new RectangleF(Bounds.Location, value);
        }

        public float Width
        {
            get => Bounds.Width;
            set => Size = new SizeF(value, Height);
        }

        public float Height
        {
            get => Bounds.Height;
            set => Size = new SizeF(Width, value);
        }

        public float Top => Bounds.Top;
        public float Bottom => Bounds.Bottom;

        private bool _visible = true;

        public virtual bool Visible
        {
            get => _visible;
            set
            {
                var old = _visible;
                if (old == value)
                    return;
                _visible = value;
                Changed(ChangedVisible, 0, old, NullRect, 0, value, NullRect);
            }
        }

        public bool Printable { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool Movable { get; set; } = true;
        public bool Copyable { get; set; } = true;
        public bool Deletable { get; set; } = true;
        public bool Resizable { get; set; } = true;
        public bool AutoRescales { get; set; } = true;
        public bool Shadowed { get; set; }
        public bool DragsNode { get; set; }
        public bool SkipsUndoManager { get; set; }

        /// <summary>The group this object is a child of.</summary>
        public GoGroup Parent { get; internal set; }

        /// <summary>The layer of this object's top-level object.</summary>
        public GoLayer Layer => Parent != null ? Parent.Layer : OwnLayer;

        internal GoLayer OwnLayer { get; set; }

        public GoDocument Document => Layer?.Document;

        public GoObject TopLevelObject => Parent == null ? this : Parent.TopLevelObject;

        public bool IsTopLevel => Parent == null;

        public virtual GoObject SelectionObject => this;

        public PointF GetSpotLocation(int spot)
        {
            var r = Bounds;
            switch (spot)
            {
                case TopLeft: return new PointF(r.Left, r.Top);
                case TopRight: return new PointF(r.Right, r.Top);
                case BottomRight: return new PointF(r.Right, r.Bottom);
                case BottomLeft: return new PointF(r.Left, r.Bottom);
                case TopCenter: return new PointF(r.Left + r.Width / 2, r.Top);
                case MiddleRight: return new PointF(r.Right, r.Top + r.Height / 2);
                case BottomCenter: return new PointF(r.Left + r.Width / 2, r.Bottom);
                case MiddleLeft: return new PointF(r.Left, r.Top + r.Height / 2);
                default: return new PointF(r.Left + r.Width / 2, r.Top + r.Height / 2);
            }
        }

        /// <summary>Moves the object so that its given spot is at the point.</summary>
        public void SetSpotLocation(int spot, PointF point)
        {
            var now = GetSpotLocation(spot);
            Position = new PointF(Position.X + point.X - now.X, Position.Y + point.Y - now.Y);
        }

        /// <summary>Moves the object so that its spot is at the other object's spot plus the offset.</summary>
        public void SetSpotLocation(int spot, GoObject obj, int otherSpot, SizeF offset)
        {
            var p = obj.GetSpotLocation(otherSpot);
            SetSpotLocation(spot, new PointF(p.X + offset.Width, p.Y + offset.Height));
        }

        public void SetSizeKeepingLocation(SizeF size)
        {
            var location = Location;
            Size = size;
            Location = location;
        }

        public void AddObserver(GoObject observer)
        {
            _observers ??= new List<GoObject>();
            if (observer != null && !_observers.Contains(observer))
                _observers.Add(observer);
        }

        public void RemoveObserver(GoObject observer)
        {
            _observers?.Remove(observer);
        }

        public IEnumerable<GoObject> Observers => _observers ?? Enumerable.Empty<GoObject>();

        protected virtual void OnObservedChanged(GoObject observed, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
        {
        }

        /// <summary>Reports a change: to the observers, to the parent group's layout and to the document.</summary>
        public virtual void Changed(int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
        {
            if (_observers != null)
            {
                foreach (var observer in _observers.ToArray())
                    observer.OnObservedChanged(this, subhint, oldI, oldVal, oldRect, newI, newVal, newRect);
            }

            Parent?.OnChildChanged(this, subhint);
            Document?.OnChanged(this, subhint, oldI, oldVal, oldRect, newI, newVal, newRect);
        }

        /// <summary>Undoes or redoes a recorded change of this object.</summary>
        public virtual void ChangeValue(GoChangedEventArgs e, bool undo)
        {
            switch (e.SubHint)
            {
                case ChangedBounds:
                    Bounds = e.GetRect(undo);
                    break;
                case ChangedVisible:
                    Visible = (bool)e.GetValue(undo);
                    break;
            }
        }

        /// <summary>A float packed into a rectangle, the way changes carry a single number.</summary>
        public static RectangleF MakeRect(float value) => new RectangleF(value, 0, 0, 0);

        protected virtual void OnBoundsChanged(RectangleF old)
        {
        }

        public virtual void Paint(Graphics g, GoView view)
        {
        }

        public virtual RectangleF ExpandPaintBounds(RectangleF rect, GoView view) => rect;

        public virtual bool ContainsPoint(PointF p) => Bounds.Contains(p);

        public virtual bool ContainedByRectangle(RectangleF r) => r.Contains(Bounds);

        public virtual bool GetNearestIntersectionPoint(PointF p1, PointF p2, out PointF result)
        {
            return GetNearestIntersectionPoint(Bounds, p1, p2, out result);
        }

        /// <summary>The intersection of the line p1-p2 with the rectangle's edges that lies nearest p1.</summary>
        public static bool GetNearestIntersectionPoint(RectangleF r, PointF p1, PointF p2, out PointF result)
        {
            var corners = new[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
            result = new PointF();
            var best = float.MaxValue;
            var last = corners[3];
            foreach (var c in corners)
            {
                if (GoStroke.NearestIntersectionOnLine(last, c, p1, p2, out var q))
                {
                    var d = (q.X - p1.X) * (q.X - p1.X) + (q.Y - p1.Y) * (q.Y - p1.Y);
                    if (d < best)
                    {
                        best = d;
                        result = q;
                    }
                }

                last = c;
            }

            return best < float.MaxValue;
        }

        public virtual IGoHandle CreateBoundingHandle()
        {
            return new GoHandle { Bounds = Bounds };
        }

        public virtual GoObject CopyObject(GoCopyDictionary env)
        {
            if (env.TryGetValue(this, out var copied))
                return copied;
            var copy = (GoObject)MemberwiseClone();
            copy.Parent = null;
            copy.OwnLayer = null;
            copy._observers = null;
            env[this] = copy;
            return copy;
        }

        public virtual void OnGotSelection(GoSelection selection)
        {
        }

        public virtual void OnLostSelection(GoSelection selection)
        {
        }

        public virtual bool OnSingleClick(GoInputEventArgs evt, GoView view) => false;

        public virtual bool OnDoubleClick(GoInputEventArgs evt, GoView view) => false;

        public void Remove()
        {
            if (Parent != null)
                Parent.Remove(this);
            else
                Layer?.Remove(this);
        }

        public void InvalidateViews()
        {
        }
    }

    /// <summary>An object made of child objects; moving it moves them.</summary>
    [Serializable]
    public class GoGroup : GoObject, IEnumerable<GoObject>
    {
        private List<GoObject> _children = new List<GoObject>();
        private bool _moving;

        public bool Initializing { get; set; }

        public int Count => _children.Count;

        public GoObject this[int index] => _children[index];

        public virtual void Add(GoObject obj) => Insert(_children.Count, obj);

        public void Insert(int index, GoObject obj)
        {
            if (obj == null || _children.Contains(obj))
                return;
            obj.Parent?.Remove(obj);
            obj.Parent = this;
            _children.Insert(Math.Min(index, _children.Count), obj);
            Changed(InsertedObject, 0, null, NullRect, 0, obj, obj.Bounds);
            OnChildChanged(obj, InsertedObject);
        }

        public void InsertBefore(GoObject child, GoObject obj)
        {
            var index = child == null ? 0 : _children.IndexOf(child);
            Insert(index < 0 ? 0 : index, obj);
        }

        public void InsertAfter(GoObject child, GoObject obj)
        {
            var index = child == null ? -1 : _children.IndexOf(child);
            Insert(index < 0 ? _children.Count : index + 1, obj);
        }

        public virtual bool Remove(GoObject obj)
        {
            if (obj == null || !_children.Remove(obj))
                return false;
            obj.Parent = null;
            Changed(RemovedObject, 0, obj, obj.Bounds, 0, null, NullRect);
            OnChildChanged(obj, RemovedObject);
            return true;
        }

        public bool Contains(GoObject obj) => _children.Contains(obj);

        /// <summary>The union of the visible children's bounds (all children when none is visible).</summary>
        public virtual RectangleF ComputeBounds()
        {
            var shown = _children.Where(c => c.Visible).ToList();
            if (shown.Count == 0)
                shown = _children;
            if (shown.Count == 0)
                return base.Bounds;
            var r = shown[0].Bounds;
            foreach (var c in shown.Skip(1))
                r = RectangleF.Union(r, c.Bounds);
            return r;
        }

        internal void OnChildChanged(GoObject child, int subhint)
        {
            if (_moving || Initializing)
                return;
            if (subhint == ChangedBounds || subhint == InsertedObject || subhint == RemovedObject || subhint == ChangedVisible)
            {
                LayoutChildren(child);
                UpdateBounds();
            }
        }

        internal void UpdateBounds()
        {
            if (_children.Count == 0)
                return;
            _moving = true;
            try
            {
                base.Bounds = ComputeBounds();
            }
            finally
            {
                _moving = false;
            }
        }

        public override RectangleF Bounds
        {
            get => base.Bounds;
            set
            {
                if (_moving)
                {
                    base.Bounds = value;
                    return;
                }

                _moving = true;
                try
                {
                    base.Bounds = value;
                }
                finally
                {
                    _moving = false;
                }
            }
        }

        protected override void OnBoundsChanged(RectangleF old)
        {
            if (!_moving)
                return;
            var now = base.Bounds;
            if (old.Size == now.Size || _children.Count == 0)
                MoveChildren(old);
            else
                LayoutChildren(null);
        }

        /// <summary>Moves the children by as much as the group moved from prevRect.</summary>
        protected virtual void MoveChildren(RectangleF prevRect)
        {
            var dx = Bounds.X - prevRect.X;
            var dy = Bounds.Y - prevRect.Y;
            foreach (var child in _children.ToArray())
                child.Position = new PointF(child.Position.X + dx, child.Position.Y + dy);
        }

        /// <summary>Places the children; the base places nothing.</summary>
        public virtual void LayoutChildren(GoObject childchanged)
        {
        }

        protected virtual void CopyChildren(GoGroup newgroup, GoCopyDictionary env)
        {
            foreach (var child in _children)
            {
                var copy = env.Copy(child);
                newgroup.Add(copy);
            }
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            if (env.TryGetValue(this, out var copied))
                return copied;
            var copy = (GoGroup)base.CopyObject(env);
            copy._children = new List<GoObject>();
            copy.Initializing = true;
            CopyChildren(copy, env);
            copy.Initializing = false;
            return copy;
        }

        public override void Paint(Graphics g, GoView view)
        {
            foreach (var child in _children.Where(c => c.Visible).ToArray())
                child.Paint(g, view);
        }

        public IEnumerator<GoObject> GetEnumerator() => _children.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A drawn figure with a pen and a brush.</summary>
    [Serializable]
    public class GoShape : GoObject
    {
        public Pen Pen { get; set; } = new Pen(Color.Black);
        public Brush Brush { get; set; }

        public float PenWidth
        {
            get => Pen?.Width ?? 0;
            set => Pen = new Pen(Pen?.Color ?? Color.Black, value);
        }

        public Color BrushColor
        {
            get => (Brush as SolidBrush)?.Color ?? Color.Empty;
            set => Brush = new SolidBrush(value);
        }

        public Color PenColor
        {
            get => Pen?.Color ?? Color.Empty;
            set => Pen = new Pen(value, PenWidth);
        }

        public static void DrawLine(Graphics g, GoView view, Pen pen, float x1, float y1, float x2, float y2)
        {
            g?.DrawLine(pen, x1, y1, x2, y2);
        }
    }

    [Serializable]
    public class GoRectangle : GoShape
    {
    }

    /// <summary>A handle shown on a selected object.</summary>
    public interface IGoHandle
    {
        RectangleF Bounds { get; set; }
    }

    [Serializable]
    public class GoHandle : GoShape, IGoHandle
    {
    }

    /// <summary>The +/- button of a collapsible group.</summary>
    [Serializable]
    public class GoCollapsibleHandle : GoHandle
    {
        public bool Bordered { get; set; }

        /// <summary>The nearest enclosing group that can be collapsed, which this handle expands and collapses.</summary>
        public IGoCollapsible FindCollapsible()
        {
            for (var p = Parent; p != null; p = p.Parent)
            {
                if (p is IGoCollapsible collapsible && collapsible.Collapsible)
                    return collapsible;
            }

            return null;
        }
    }

    /// <summary>An object that can be collapsed and expanded.</summary>
    public interface IGoCollapsible
    {
        bool Collapsible { get; set; }
        bool IsExpanded { get; }
        void Collapse();
        void Expand();
    }

    [Serializable]
    public class GoText : GoObject
    {
        private string _text = string.Empty;

        public virtual string Text
        {
            get => _text;
            set
            {
                var old = _text;
                _text = value ?? string.Empty;
                if (old != _text)
                    Changed(1501, 0, old, NullRect, 0, _text, NullRect);
            }
        }

        public Font Font { get; set; } = SystemFonts.DefaultFont;
        public float FontSize { get; set; } = 10f;
        public int Alignment { get; set; } = TopLeft;
        public Color TextColor { get; set; } = Color.Black;
        public Color BackgroundColor { get; set; } = Color.White;
        public bool TransparentBackground { get; set; } = true;
        public bool Bold { get; set; }
        public bool Multiline { get; set; }
        public bool Wrapping { get; set; }
        public float WrappingWidth { get; set; }
        public bool Clipping { get; set; }
        public bool AutoResizes { get; set; } = true;
        public StringTrimming StringTrimming { get; set; } = StringTrimming.None;
    }

    [Serializable]
    public class GoImage : GoObject
    {
        private Image _image;

        public virtual Image Image
        {
            get => _image;
            set
            {
                _image = value;
                if (value != null && AutoResizes)
                    Size = value.Size;
            }
        }

        public string Name { get; set; }
        public int Alignment { get; set; } = TopLeft;
        public bool AutoResizes { get; set; } = true;
    }

    /// <summary>The source objects mapped to their copies while copying.</summary>
    public class GoCopyDictionary : Dictionary<GoObject, GoObject>
    {
        public GoObject Copy(GoObject obj)
        {
            if (obj == null)
                return null;
            return TryGetValue(obj, out var copy) ? copy : obj.CopyObject(this);
        }
    }

    /// <summary>A recorded change of an object.</summary>
    public class GoChangedEventArgs : EventArgs
    {
        public GoObject GoObject { get; set; }
        public int Hint { get; set; }
        public int SubHint { get; set; }
        public int OldInt { get; set; }
        public object OldValue { get; set; }
        public RectangleF OldRect { get; set; }
        public int NewInt { get; set; }
        public object NewValue { get; set; }
        public RectangleF NewRect { get; set; }

        public object GetValue(bool undo) => undo ? OldValue : NewValue;

        public int GetInt(bool undo) => undo ? OldInt : NewInt;

        public RectangleF GetRect(bool undo) => undo ? OldRect : NewRect;

        public float GetFloat(bool undo) => undo ? OldRect.X : NewRect.X;
    }

    public class GoObjectEventArgs : EventArgs
    {
        public GoObjectEventArgs(GoObject obj)
        {
            GoObject = obj;
        }

        public GoObject GoObject { get; }
    }
}

// Stand-in for Northwoods GoDiagram (Windows Forms), which can't be had here: nodes, ports, and
// the node kinds 071 derives from. Ports keep the links attached to them; nodes find their links
// through their ports. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;

namespace Northwoods.Go
{
    public interface IGoNode
    {
        IEnumerable<IGoPort> Ports { get; }
        IEnumerable<IGoLink> Links { get; }
    }

    public interface IGoPort
    {
        IGoNode Node { get; }
        IEnumerable<IGoLink> Links { get; }
        int LinksCount { get; }
    }

    /// <summary>A group that links connect to through its ports.</summary>
    [Serializable]
    public class GoNode : GoGroup, IGoNode
    {
        public GoNodePortCollection Ports => new GoNodePortCollection(this.OfType<IGoPort>().ToList());

        IEnumerable<IGoPort> IGoNode.Ports => Ports;

        /// <summary>Every link at any port of this node, each once.</summary>
        public IEnumerable<IGoLink> Links => Ports.SelectMany(p => p.Links).Distinct().ToList();

        public virtual string Text { get; set; }
    }

    /// <summary>The ports of a node, in child order.</summary>
    public class GoNodePortCollection : IEnumerable<IGoPort>
    {
        private readonly List<IGoPort> _ports;

        internal GoNodePortCollection(List<IGoPort> ports)
        {
            _ports = ports;
        }

        public int Count => _ports.Count;

        public IGoPort First => _ports.FirstOrDefault();

        public IGoPort Last => _ports.LastOrDefault();

        public IEnumerator<IGoPort> GetEnumerator() => _ports.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum GoPortStyle
    {
        None,
        Object,
        Triangle,
        Rectangle,
        Ellipse,
        Diamond,
        Plus,
        Times,
        PlusTimes,
    }

    /// <summary>A place on a node where links start and end.</summary>
    [Serializable]
    public class GoPort : GoShape, IGoPort
    {
        private List<IGoLink> _links = new List<IGoLink>();

        /// <summary>The node this port belongs to: the nearest enclosing node.</summary>
        public IGoNode Node
        {
            get
            {
                for (var p = Parent; p != null; p = p.Parent)
                {
                    if (p is IGoNode node)
                        return node;
                }

                return null;
            }
        }

        public IEnumerable<IGoLink> Links => _links.ToList();

        public int LinksCount => _links.Count;

        internal void AddLink(IGoLink link)
        {
            if (!_links.Contains(link))
                _links.Add(link);
        }

        internal void RemoveLink(IGoLink link) => _links.Remove(link);

        public GoPortStyle Style { get; set; } = GoPortStyle.Ellipse;

        private bool _isValidFrom = true;
        private bool _isValidTo = true;

        public virtual bool IsValidFrom
        {
            get => _isValidFrom;
            set => _isValidFrom = value;
        }

        public virtual bool IsValidTo
        {
            get => _isValidTo;
            set => _isValidTo = value;
        }

        public virtual bool CanLinkFrom() => IsValidFrom;

        public virtual bool CanLinkTo() => IsValidTo;

        public int FromSpot { get; set; } = NoSpot;
        public int ToSpot { get; set; } = NoSpot;
        public float EndSegmentLength { get; set; } = 10f;

        public virtual PointF GetFromLinkPoint(IGoLink link) => Center;

        public virtual PointF GetToLinkPoint(IGoLink link) => Center;

        public virtual float GetFromEndSegmentLength(IGoLink link) => EndSegmentLength;

        public virtual float GetToEndSegmentLength(IGoLink link) => EndSegmentLength;

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            var copy = (GoPort)base.CopyObject(env);
            copy._links = new List<IGoLink>();
            return copy;
        }

        protected override void OnBoundsChanged(RectangleF old)
        {
            base.OnBoundsChanged(old);
            foreach (var link in _links.ToArray())
                (link as GoLink)?.CalculateStroke();
        }
    }

    /// <summary>A port on the left (input) or right (output) side of a general node.</summary>
    [Serializable]
    public class GoGeneralNodePort : GoPort
    {
        public bool LeftSide { get; set; }
        public string Name { get; set; }
        public GoGeneralNodePortLabel Label { get; set; }
    }

    [Serializable]
    public class GoGeneralNodePortLabel : GoText
    {
    }

    /// <summary>A node with an icon, a label above and below, and rows of ports on the left and right.</summary>
    [Serializable]
    public class GoGeneralNode : GoNode
    {
        private readonly List<GoGeneralNodePort> _leftPorts = new List<GoGeneralNodePort>();
        private readonly List<GoGeneralNodePort> _rightPorts = new List<GoGeneralNodePort>();
        private GoObject _icon;
        private GoText _topLabel;
        private GoText _bottomLabel;

        public void Initialize(ResourceManager res, string iconname, string toplabel, string bottomlabel, int numinports, int numoutports)
        {
            Initializing = true;
            Icon = new GoImage { Name = iconname, Size = new SizeF(20, 20) };
            TopLabel = new GoText { Text = toplabel ?? string.Empty, Selectable = false };
            BottomLabel = new GoText { Text = bottomlabel ?? string.Empty, Selectable = false };
            for (var i = 0; i < numinports; i++)
                AddPort(true);
            for (var i = 0; i < numoutports; i++)
                AddPort(false);
            Initializing = false;
            LayoutChildren(null);
            UpdateBounds();
        }

        private void AddPort(bool input)
        {
            var port = CreatePort(input);
            if (port == null)
                return;
            port.LeftSide = input;
            port.Label = CreatePortLabel(input);
            (input ? _leftPorts : _rightPorts).Add(port);
            Add(port);
        }

        protected virtual GoGeneralNodePort CreatePort(bool input) => new GoGeneralNodePort();

        protected virtual GoGeneralNodePortLabel CreatePortLabel(bool input) => new GoGeneralNodePortLabel();

        public GoObject Icon
        {
            get => _icon;
            set => ReplaceChild(ref _icon, value, 0);
        }

        public GoImage Image => _icon as GoImage;

        public GoText TopLabel
        {
            get => _topLabel;
            set => ReplaceChild(ref _topLabel, value, Count);
        }

        public GoText BottomLabel
        {
            get => _bottomLabel;
            set => ReplaceChild(ref _bottomLabel, value, Count);
        }

        /// <summary>The node's main label: the top label, else the bottom one.</summary>
        public GoText Label => _topLabel ?? _bottomLabel;

        public override string Text
        {
            get => Label?.Text;
            set
            {
                if (Label != null)
                    Label.Text = value;
            }
        }

        private void ReplaceChild<T>(ref T field, T value, int index) where T : GoObject
        {
            if (field != null)
                Remove(field);
            field = value;
            if (value != null)
                Insert(index, value);
        }

        public int LeftPortsCount => _leftPorts.Count;

        public int RightPortsCount => _rightPorts.Count;

        public GoGeneralNodePort GetLeftPort(int i) => i >= 0 && i < _leftPorts.Count ? _leftPorts[i] : null;

        public GoGeneralNodePort GetRightPort(int i) => i >= 0 && i < _rightPorts.Count ? _rightPorts[i] : null;

        /// <summary>Stacks the top label, the icon and the bottom label, with the ports on the icon's sides.</summary>
        public override void LayoutChildren(GoObject childchanged)
        {
            if (Initializing || _icon == null)
                return;
            Initializing = true;
            try
            {
                var icon = _icon.Bounds;
                if (_topLabel != null)
                    _topLabel.SetSpotLocation(BottomCenter, new PointF(icon.X + icon.Width / 2, icon.Top));
                if (_bottomLabel != null)
                    _bottomLabel.SetSpotLocation(TopCenter, new PointF(icon.X + icon.Width / 2, icon.Bottom));
                PlacePorts(_leftPorts, icon.Left, icon);
                PlacePorts(_rightPorts, icon.Right, icon);
            }
            finally
            {
                Initializing = false;
            }
        }

        private static void PlacePorts(List<GoGeneralNodePort> ports, float x, RectangleF icon)
        {
            for (var i = 0; i < ports.Count; i++)
                ports[i].Center = new PointF(x, icon.Top + icon.Height * (i + 1) / (ports.Count + 1));
        }
    }

    /// <summary>A node drawn as one shape with one port in its middle.</summary>
    [Serializable]
    public class GoBasicNode : GoNode
    {
        private GoShape _shape;

        public GoBasicNode()
        {
            Initializing = true;
            _shape = new GoRectangle { Selectable = false };
            Add(_shape);
            Port = new GoPort { Style = GoPortStyle.None };
            Add(Port);
            Initializing = false;
        }

        public GoShape Shape
        {
            get => _shape;
            set
            {
                Remove(_shape);
                _shape = value;
                if (value != null)
                    Insert(0, value);
            }
        }

        public GoPort Port { get; }

        public override void LayoutChildren(GoObject childchanged)
        {
            if (Initializing || _shape == null)
                return;
            Initializing = true;
            Port.Center = _shape.Center;
            Initializing = false;
        }
    }

    /// <summary>A node that is a text label on a background.</summary>
    [Serializable]
    public class GoTextNode : GoNode
    {
        private GoText _label;
        private GoObject _background;

        public GoTextNode()
        {
            Initializing = true;
            _background = CreateBackground();
            if (_background != null)
                Add(_background);
            _label = new GoText { Selectable = false };
            Add(_label);
            foreach (var spot in new[] { TopCenter, MiddleRight, BottomCenter, MiddleLeft })
                Add(new GoPort { Style = GoPortStyle.None, Size = new SizeF(0, 0), FromSpot = spot, ToSpot = spot });
            Initializing = false;
        }

        /// <summary>True when the background grows and shrinks with the label.</summary>
        public bool AutoResizes { get; set; } = true;

        /// <summary>The background, when it is a shape.</summary>
        public GoShape Shape => _background as GoShape;

        protected virtual GoObject CreateBackground() => new GoRectangle { Selectable = false };

        public GoText Label
        {
            get => _label;
            set
            {
                Remove(_label);
                _label = value;
                if (value != null)
                    Add(value);
            }
        }

        public GoObject Background
        {
            get => _background;
            set
            {
                Remove(_background);
                _background = value;
                if (value != null)
                    Insert(0, value);
            }
        }

        public override string Text
        {
            get => _label?.Text;
            set
            {
                if (_label != null)
                    _label.Text = value;
            }
        }

        public virtual SizeF TopLeftMargin { get; set; } = new SizeF(4, 2);

        public virtual SizeF BottomRightMargin { get; set; } = new SizeF(4, 2);

        /// <summary>Fits the background around the label, with the margins.</summary>
        public override void LayoutChildren(GoObject childchanged)
        {
            if (Initializing || _label == null)
                return;
            Initializing = true;
            try
            {
                if (_background != null && childchanged != _background && AutoResizes)
                {
                    var tl = TopLeftMargin;
                    var br = BottomRightMargin;
                    var l = _label.Bounds;
                    _background.Bounds = new RectangleF(l.X - tl.Width, l.Y - tl.Height, l.Width + tl.Width + br.Width, l.Height + tl.Height + br.Height);
                }

                var box = _background?.Bounds ?? _label.Bounds;
                foreach (var port in this.OfType<GoPort>())
                {
                    var center = new PointF(box.X + box.Width / 2, box.Y + box.Height / 2);
                    var spot = port.FromSpot;
                    port.Center = spot == TopCenter ? new PointF(center.X, box.Top)
                        : spot == MiddleRight ? new PointF(box.Right, center.Y)
                        : spot == BottomCenter ? new PointF(center.X, box.Bottom)
                        : spot == MiddleLeft ? new PointF(box.Left, center.Y)
                        : center;
                }
            }
            finally
            {
                Initializing = false;
            }
        }
    }

    /// <summary>A text note.</summary>
    [Serializable]
    public class GoComment : GoTextNode
    {
    }

    /// <summary>A comment that points at an anchor object.</summary>
    [Serializable]
    public class GoBalloon : GoComment
    {
        public GoObject Anchor { get; set; }

        /// <summary>The point of the anchor that the balloon points at: its centre, else below the balloon.</summary>
        public virtual PointF ComputeAnchorPoint()
        {
            if (Anchor != null)
                return Anchor.Center;
            return new PointF(Center.X, Bounds.Bottom + 20);
        }
    }

    /// <summary>A group that stacks its children in a vertical list.</summary>
    [Serializable]
    public class GoListGroup : GoGroup
    {
        public SizeF TopLeftMargin { get; set; }
        public SizeF BottomRightMargin { get; set; }
        public float Spacing { get; set; }
        public System.Windows.Forms.Orientation Orientation { get; set; } = System.Windows.Forms.Orientation.Vertical;

        /// <summary>Places the child i at the start of its cell and returns where the next child starts (y when vertical, x when horizontal).</summary>
        public virtual float LayoutItem(int i, RectangleF cell)
        {
            var item = this[i];
            item.Position = cell.Location;
            return Orientation == System.Windows.Forms.Orientation.Vertical ? cell.Y + item.Height + Spacing : cell.X + item.Width + Spacing;
        }

        public override void LayoutChildren(GoObject childchanged)
        {
            if (Initializing || Count == 0)
                return;
            Initializing = true;
            try
            {
                var r = Bounds;
                var x = r.X + TopLeftMargin.Width;
                var y = r.Y + TopLeftMargin.Height;
                for (var i = 0; i < Count; i++)
                {
                    if (Orientation == System.Windows.Forms.Orientation.Vertical)
                        y = LayoutItem(i, new RectangleF(x, y, r.Width, this[i].Height));
                    else
                        x = LayoutItem(i, new RectangleF(x, y, this[i].Width, r.Height));
                }
            }
            finally
            {
                Initializing = false;
            }

            UpdateBounds();
        }
    }
}

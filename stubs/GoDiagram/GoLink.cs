// Stand-in for Northwoods GoDiagram (Windows Forms), which can't be had here: strokes and links.
// A link registers itself with the ports at its ends and routes straight from one port's link
// point to the other's. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Northwoods.Go
{
    public interface IGoLink
    {
        IGoPort FromPort { get; set; }
        IGoPort ToPort { get; set; }
        IGoNode FromNode { get; }
        IGoNode ToNode { get; }
        IGoPort GetOtherPort(IGoPort port);
        IGoNode GetOtherNode(IGoNode node);
    }

    public enum GoStrokeStyle
    {
        Line,
        Bezier,
        RoundedLine,
        RoundedLineWithJumpOvers,
        LineWithJumpOvers,
        RoundedLineWithJumpGaps,
        LineWithJumpGaps,
    }

    /// <summary>A line through a list of points.</summary>
    [Serializable]
    public class GoStroke : GoShape
    {
        private List<PointF> _points = new List<PointF>();

        public GoStrokeStyle Style { get; set; }

        public int PointsCount => _points.Count;

        public PointF GetPoint(int i) => _points[i];

        public void SetPoint(int i, PointF p)
        {
            _points[i] = p;
            UpdateStrokeBounds();
        }

        public void AddPoint(PointF p)
        {
            _points.Add(p);
            UpdateStrokeBounds();
        }

        public void AddPoint(float x, float y) => AddPoint(new PointF(x, y));

        public void InsertPoint(int i, PointF p)
        {
            _points.Insert(i, p);
            UpdateStrokeBounds();
        }

        public void RemovePoint(int i)
        {
            _points.RemoveAt(i);
            UpdateStrokeBounds();
        }

        public void ClearPoints()
        {
            _points.Clear();
            UpdateStrokeBounds();
        }

        public void SetPoints(PointF[] points)
        {
            _points = new List<PointF>(points ?? new PointF[0]);
            UpdateStrokeBounds();
        }

        public PointF[] CopyPointsArray() => _points.ToArray();

        public GraphicsPath MakePath()
        {
            var path = new GraphicsPath();
            if (_points.Count > 1)
                path.AddLines(_points.ToArray());
            return path;
        }

        private bool _settingBounds;

        private void UpdateStrokeBounds()
        {
            if (_points.Count == 0)
                return;
            var minX = _points.Min(p => p.X);
            var minY = _points.Min(p => p.Y);
            _settingBounds = true;
            try
            {
                Bounds = new RectangleF(minX, minY, _points.Max(p => p.X) - minX, _points.Max(p => p.Y) - minY);
            }
            finally
            {
                _settingBounds = false;
            }
        }

        protected override void OnBoundsChanged(RectangleF old)
        {
            base.OnBoundsChanged(old);
            if (_settingBounds || _points.Count == 0)
                return;
            var dx = Bounds.X - old.X;
            var dy = Bounds.Y - old.Y;
            _points = _points.Select(p => new PointF(p.X + dx, p.Y + dy)).ToList();
        }

        public override GoObject CopyObject(GoCopyDictionary env)
        {
            var copy = (GoStroke)base.CopyObject(env);
            copy._points = new List<PointF>(_points);
            return copy;
        }

        /// <summary>Where the segment a-b crosses the line through p1 and p2, nearest p1.</summary>
        public static bool NearestIntersectionOnLine(PointF a, PointF b, PointF p1, PointF p2, out PointF result)
        {
            result = new PointF();
            var d = (b.X - a.X) * (p2.Y - p1.Y) - (b.Y - a.Y) * (p2.X - p1.X);
            if (Math.Abs(d) < 1e-9)
                return false;
            var t = ((p1.X - a.X) * (p2.Y - p1.Y) - (p1.Y - a.Y) * (p2.X - p1.X)) / d;
            if (t < 0 || t > 1)
                return false;
            result = new PointF(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y));
            return true;
        }
    }

    /// <summary>A stroke between two ports.</summary>
    [Serializable]
    public class GoLink : GoStroke, IGoLink
    {
        private IGoPort _fromPort;
        private IGoPort _toPort;

        public IGoPort FromPort
        {
            get => _fromPort;
            set => SetPort(ref _fromPort, value);
        }

        public IGoPort ToPort
        {
            get => _toPort;
            set => SetPort(ref _toPort, value);
        }

        /// <summary>The labeled link this link is the real link of, if any.</summary>
        internal IGoLink Owner { get; set; }

        private IGoLink Registered => Owner ?? this;

        private void SetPort(ref IGoPort field, IGoPort value)
        {
            if (field == value)
                return;
            (field as GoPort)?.RemoveLink(Registered);
            field = value;
            (value as GoPort)?.AddLink(Registered);
            CalculateStroke();
        }

        public IGoNode FromNode => _fromPort?.Node;

        public IGoNode ToNode => _toPort?.Node;

        public IGoPort GetOtherPort(IGoPort port) => port == _fromPort ? _toPort : port == _toPort ? _fromPort : null;

        public IGoNode GetOtherNode(IGoNode node) => node == FromNode ? ToNode : node == ToNode ? FromNode : null;

        public bool Orthogonal { get; set; }
        public bool AvoidsNodes { get; set; }
        public bool Highlight { get; set; }
        public Pen HighlightPen { get; set; }

        /// <summary>Routes the stroke straight between the two ports' link points.</summary>
        public virtual void CalculateStroke()
        {
            if (_fromPort is GoPort from && _toPort is GoPort to)
                SetPoints(new[] { from.GetFromLinkPoint(Registered), to.GetToLinkPoint(Registered) });
        }

        /// <summary>Detaches the link from both ports.</summary>
        public void Unlink()
        {
            FromPort = null;
            ToPort = null;
        }
    }

    /// <summary>A link with labels at its start, middle and end: a group around a real link.</summary>
    [Serializable]
    public class GoLabeledLink : GoGroup, IGoLink
    {
        private GoObject _fromLabel;
        private GoObject _midLabel;
        private GoObject _toLabel;

        public GoLabeledLink()
        {
            Initializing = true;
            RealLink = new GoLink { Owner = this };
            Add(RealLink);
            Initializing = false;
        }

        public GoLink RealLink { get; private set; }

        public IGoPort FromPort
        {
            get => RealLink.FromPort;
            set
            {
                RealLink.FromPort = value;
                LayoutChildren(null);
            }
        }

        public IGoPort ToPort
        {
            get => RealLink.ToPort;
            set
            {
                RealLink.ToPort = value;
                LayoutChildren(null);
            }
        }

        public IGoNode FromNode => RealLink.FromNode;

        public IGoNode ToNode => RealLink.ToNode;

        public IGoPort GetOtherPort(IGoPort port) => RealLink.GetOtherPort(port);

        public IGoNode GetOtherNode(IGoNode node) => RealLink.GetOtherNode(node);

        public GoObject FromLabel
        {
            get => _fromLabel;
            set => SetLabel(ref _fromLabel, value);
        }

        public GoObject MidLabel
        {
            get => _midLabel;
            set => SetLabel(ref _midLabel, value);
        }

        public GoObject ToLabel
        {
            get => _toLabel;
            set => SetLabel(ref _toLabel, value);
        }

        private void SetLabel(ref GoObject field, GoObject value)
        {
            if (field != null)
                Remove(field);
            field = value;
            if (value != null)
                Add(value);
            LayoutChildren(value);
        }

        public Pen Pen
        {
            get => RealLink.Pen;
            set => RealLink.Pen = value;
        }

        public float PenWidth
        {
            get => RealLink.PenWidth;
            set => RealLink.PenWidth = value;
        }

        public Pen HighlightPen
        {
            get => RealLink.HighlightPen;
            set => RealLink.HighlightPen = value;
        }

        public bool Highlight
        {
            get => RealLink.Highlight;
            set => RealLink.Highlight = value;
        }

        public bool Orthogonal
        {
            get => RealLink.Orthogonal;
            set => RealLink.Orthogonal = value;
        }

        public bool AvoidsNodes
        {
            get => RealLink.AvoidsNodes;
            set => RealLink.AvoidsNodes = value;
        }

        public GoStrokeStyle Style
        {
            get => RealLink.Style;
            set => RealLink.Style = value;
        }

        /// <summary>Puts the middle label on the middle of the real link.</summary>
        public override void LayoutChildren(GoObject childchanged)
        {
            if (Initializing || RealLink.PointsCount < 2 || _midLabel == null || childchanged == _midLabel)
                return;
            Initializing = true;
            try
            {
                var a = RealLink.GetPoint(0);
                var b = RealLink.GetPoint(RealLink.PointsCount - 1);
                _midLabel.Center = new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2);
            }
            finally
            {
                Initializing = false;
            }
        }

        public void Unlink() => RealLink.Unlink();
    }
}

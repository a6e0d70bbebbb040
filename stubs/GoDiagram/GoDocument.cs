// Stand-in for Northwoods GoDiagram (Windows Forms), which can't be had here: the document, its
// layers, and object collections. The document holds its top-level objects in layers for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Northwoods.Go
{
    public interface IGoCollection : IEnumerable<GoObject>
    {
        int Count { get; }
        bool IsEmpty { get; }
        void Add(GoObject obj);
        bool Remove(GoObject obj);
        bool Contains(GoObject obj);
        void Clear();
    }

    /// <summary>A list of objects, each once.</summary>
    public class GoCollection : IGoCollection
    {
        private readonly List<GoObject> _items = new List<GoObject>();

        public int Count => _items.Count;

        public bool IsEmpty => _items.Count == 0;

        public virtual void Add(GoObject obj)
        {
            if (obj != null && !_items.Contains(obj))
                _items.Add(obj);
        }

        public void AddRange(IEnumerable<GoObject> objs)
        {
            if (objs == null)
                return;
            foreach (var obj in objs.ToList())
                Add(obj);
        }

        public virtual bool Remove(GoObject obj) => _items.Remove(obj);

        public bool Contains(GoObject obj) => _items.Contains(obj);

        public virtual void Clear()
        {
            foreach (var obj in _items.ToList())
                Remove(obj);
        }

        public GoObject First => _items.FirstOrDefault();

        public IEnumerator<GoObject> GetEnumerator() => _items.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The selected objects of a view; the first one is the primary selection.</summary>
    public class GoSelection : GoCollection
    {
        public GoSelection(GoView view)
        {
            View = view;
        }

        public GoView View { get; }

        public GoObject Primary => First;

        public override void Add(GoObject obj)
        {
            if (obj == null || Contains(obj))
                return;
            base.Add(obj);
            obj.OnGotSelection(this);
        }

        public override bool Remove(GoObject obj)
        {
            if (!base.Remove(obj))
                return false;
            obj.OnLostSelection(this);
            return true;
        }

        public void Select(GoObject obj)
        {
            Clear();
            Add(obj);
        }
    }

    /// <summary>A layer of a document: top-level objects drawn together.</summary>
    public class GoLayer : IEnumerable<GoObject>
    {
        private readonly List<GoObject> _objects = new List<GoObject>();

        internal GoLayer(GoDocument document)
        {
            Document = document;
        }

        public GoDocument Document { get; }

        public object Identifier { get; set; }

        public bool AllowView { get; set; } = true;

        public bool AllowSelect { get; set; } = true;

        public bool AllowMove { get; set; } = true;

        public int Count => _objects.Count;

        public void Add(GoObject obj)
        {
            if (obj == null || _objects.Contains(obj))
                return;
            obj.Layer?.Remove(obj);
            obj.Parent?.Remove(obj);
            _objects.Add(obj);
            obj.OwnLayer = this;
            Document.OnChanged(obj, GoObject.InsertedObject, 0, null, GoObject.NullRect, 0, obj, obj.Bounds);
        }

        public bool Remove(GoObject obj)
        {
            if (obj == null || !_objects.Remove(obj))
                return false;
            obj.OwnLayer = null;
            Document.OnRemoved(obj);
            return true;
        }

        public bool Contains(GoObject obj) => _objects.Contains(obj);

        public IEnumerator<GoObject> GetEnumerator() => _objects.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The layers of a document, back to front.</summary>
    public class GoLayerCollection : IEnumerable<GoLayer>
    {
        private readonly List<GoLayer> _layers = new List<GoLayer>();
        private readonly GoDocument _document;

        internal GoLayerCollection(GoDocument document)
        {
            _document = document;
            Default = new GoLayer(document);
            _layers.Add(Default);
        }

        public GoLayer Default { get; }

        public int Count => _layers.Count;

        public GoLayer CreateNewLayerBefore(GoLayer dest) => Insert(dest == null ? 0 : _layers.IndexOf(dest));

        public GoLayer CreateNewLayerAfter(GoLayer dest) => Insert(dest == null ? _layers.Count : _layers.IndexOf(dest) + 1);

        private GoLayer Insert(int index)
        {
            var layer = new GoLayer(_document);
            _layers.Insert(Math.Max(0, Math.Min(index, _layers.Count)), layer);
            return layer;
        }

        public IEnumerator<GoLayer> GetEnumerator() => _layers.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The model of a diagram: its top-level objects, in layers.</summary>
    public class GoDocument : IEnumerable<GoObject>
    {
        private int _transactionLevel;

        public GoDocument()
        {
            Layers = new GoLayerCollection(this);
        }

        public string Name { get; set; } = string.Empty;

        public GoLayerCollection Layers { get; }

        public GoLayer DefaultLayer => Layers.Default;

        /// <summary>The layer that new links go to (the default layer unless set).</summary>
        public GoLayer LinksLayer { get; set; }

        public RectangleF Bounds { get; set; }

        public SizeF Size
        {
            get => Bounds.Size;
            set => Bounds = new RectangleF(Bounds.Location, value);
        }

        public bool SuspendsUpdates { get; set; }

        public bool IsModified { get; set; }

        /// <summary>True while a transaction is open.</summary>
        public bool IsInTransaction => _transactionLevel > 0;

        /// <summary>Raised for every change of the document or its objects.</summary>
        public event EventHandler<GoChangedEventArgs> Changed;

        public int Count => Layers.Sum(l => l.Count);

        /// <summary>Adds a top-level object: links to the links layer, others to the default layer.</summary>
        public void Add(GoObject obj)
        {
            var layer = obj is IGoLink ? LinksLayer ?? DefaultLayer : DefaultLayer;
            layer.Add(obj);
        }

        public bool Remove(GoObject obj)
        {
            if (obj == null)
                return false;
            if (obj.Parent != null)
                return obj.Parent.Remove(obj);
            return obj.Layer != null && obj.Layer.Document == this && obj.Layer.Remove(obj);
        }

        public bool Contains(GoObject obj) => obj?.Document == this;

        public void Clear()
        {
            foreach (var obj in this.ToList())
                Remove(obj);
        }

        public bool StartTransaction()
        {
            _transactionLevel++;
            return true;
        }

        public bool FinishTransaction(string name)
        {
            if (_transactionLevel == 0)
                return false;
            _transactionLevel--;
            return true;
        }

        public bool AbortTransaction()
        {
            if (_transactionLevel == 0)
                return false;
            _transactionLevel--;
            return true;
        }

        /// <summary>The union of the visible top-level objects' bounds.</summary>
        public RectangleF ComputeBounds()
        {
            var shown = this.Where(o => o.Visible).ToList();
            if (shown.Count == 0)
                return new RectangleF();
            var r = shown[0].Bounds;
            foreach (var o in shown.Skip(1))
                r = RectangleF.Union(r, o.Bounds);
            return r;
        }

        internal void OnChanged(GoObject obj, int subhint, int oldI, object oldVal, RectangleF oldRect, int newI, object newVal, RectangleF newRect)
        {
            IsModified = true;
            Changed?.Invoke(this, new GoChangedEventArgs
            {
                GoObject = obj, SubHint = subhint, OldInt = oldI, OldValue = oldVal, OldRect = oldRect,
                NewInt = newI, NewValue = newVal, NewRect = newRect,
            });
        }

        /// <summary>A removed link lets go of its ports.</summary>
        internal void OnRemoved(GoObject obj)
        {
            (obj as GoLink)?.Unlink();
            (obj as GoLabeledLink)?.Unlink();
            OnChanged(obj, GoObject.RemovedObject, 0, obj, obj.Bounds, 0, null, GoObject.NullRect);
        }

        /// <summary>The top-level objects of every layer, back to front.</summary>
        public IEnumerator<GoObject> GetEnumerator() => Layers.SelectMany(l => l).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

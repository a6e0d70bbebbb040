// Stand-in for Open Inventor .NET (OIV.Inventor), which can't be had here: scene-graph nodes
// that keep their children and field values, so code can build and walk a scene. Nothing is
// rendered.
using System.Collections.Generic;
using OIV.Inventor.Fields;

namespace OIV.Inventor.Nodes
{
    public class SoNode : System.IDisposable
    {
        public object UserData { get; set; }

        public bool IsDisposed { get; private set; }

        public bool IsDisposable
        {
            get { return !IsDisposed; }
        }

        public string Name { get; private set; }

        public void SetName(string name)
        {
            Name = name;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }

    public class SoGroup : SoNode
    {
        private readonly List<SoNode> _children = new List<SoNode>();

        public void AddChild(SoNode child)
        {
            _children.Add(child);
        }

        public void RemoveChild(SoNode child)
        {
            _children.Remove(child);
        }

        public void RemoveChild(int index)
        {
            _children.RemoveAt(index);
        }

        public void RemoveAllChildren()
        {
            _children.Clear();
        }

        public void InsertChild(SoNode child, int index)
        {
            _children.Insert(index, child);
        }

        public int GetNumChildren()
        {
            return _children.Count;
        }

        public SoNode GetChild(int index)
        {
            return _children[index];
        }

        public int FindChild(SoNode child)
        {
            return _children.IndexOf(child);
        }
    }

    public class SoSeparator : SoGroup
    {
        public enum Cachings { OFF, ON, AUTO }

        public readonly SoSField<Cachings> renderCaching = new SoSField<Cachings>();
        public readonly SoSField<bool> boundingBoxIgnoring = new SoSField<bool>();
    }

    public class SoSwitch : SoGroup
    {
        public const int SO_SWITCH_NONE = -1;
        public const int SO_SWITCH_ALL = -3;

        public readonly SoSField<int> whichChild = new SoSField<int>();
    }
}

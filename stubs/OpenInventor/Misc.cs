// Stand-in for Open Inventor .NET (OIV.Inventor), which can't be had here: paths through a scene
// graph and the lists that hold them.
using System.Collections.Generic;
using OIV.Inventor.Misc;
using OIV.Inventor.Nodes;

namespace OIV.Inventor
{
    public class SoPickedPoint
    {
        private readonly SoPath _path;

        public SoPickedPoint(SoPath path)
        {
            _path = path;
        }

        public SoPath GetPath()
        {
            return _path;
        }
    }

    public class SoPickedPointList : List<SoPickedPoint>
    {
    }
}

namespace OIV.Inventor.Nodes
{
    public class SoPath
    {
        private readonly List<SoNode> _nodes;

        public SoPath(IEnumerable<SoNode> nodes)
        {
            _nodes = new List<SoNode>(nodes);
        }

        public int Length
        {
            get { return _nodes.Count; }
        }

        public SoNode GetNode(int index)
        {
            return _nodes[index];
        }

        public SoNode GetTail()
        {
            return _nodes[_nodes.Count - 1];
        }
    }
}

namespace OIV.Inventor.Misc
{
    public class SoPathList : List<SoPath>
    {
    }
}

namespace OIV.Inventor.Lock
{
    /// <summary>The licence lock of the library; the stand-in keeps the unlock string it is given and checks nothing.</summary>
    public static class SoLockManager
    {
        public static void SetUnlockString(string unlockString)
        {
            UnlockString = unlockString;
        }

        public static string UnlockString { get; private set; }
    }
}

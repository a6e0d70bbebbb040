// Stand-in for Open Inventor .NET (OIV.Inventor), which can't be had here: the actions that walk
// a scene graph. Searching is done for real; nothing is rendered, so a ray pick hits nothing and
// a bounding box covers only explicit coordinates.
using System;
using System.Collections.Generic;
using OIV.Inventor.Misc;
using OIV.Inventor.Nodes;
using OIV.Inventor.SbLinear;

namespace OIV.Inventor.Actions
{
    public class SoSearchAction
    {
        public enum Interests { FIRST, LAST, ALL }

        private Type _type = typeof(SoNode);
        private bool _derivedIsOk = true;
        private Interests _interest = Interests.FIRST;
        private readonly SoPathList _paths = new SoPathList();

        public void SetType(Type type, bool derivedIsOk = true)
        {
            _type = type;
            _derivedIsOk = derivedIsOk;
        }

        public void SetInterest(Interests interest)
        {
            _interest = interest;
        }

        public void Apply(SoNode root)
        {
            if (root.IsDisposed)
                throw new ObjectDisposedException(root.GetType().Name);
            _paths.Clear();
            Search(new List<SoNode> { root });
        }

        private void Search(List<SoNode> path)
        {
            var node = path[path.Count - 1];
            if (_derivedIsOk ? _type.IsInstanceOfType(node) : node.GetType() == _type)
            {
                if (_interest != Interests.ALL)
                    _paths.Clear();
                _paths.Add(new SoPath(path));
                if (_interest == Interests.FIRST)
                    return;
            }

            var group = node as SoGroup;
            for (var i = 0; group != null && i < group.GetNumChildren(); i++)
            {
                if (_interest == Interests.FIRST && _paths.Count > 0)
                    return;
                path.Add(group.GetChild(i));
                Search(path);
                path.RemoveAt(path.Count - 1);
            }
        }

        public SoPath GetPath()
        {
            return _paths.Count > 0 ? _paths[0] : null;
        }

        public SoPathList GetPaths()
        {
            return _paths.Count > 0 ? _paths : null;
        }
    }

    public class SoGetBoundingBoxAction
    {
        private SbBox3f _box;

        public SoGetBoundingBoxAction(SbViewportRegion region)
        {
        }

        public void Apply(SoNode root)
        {
            _box = new SbBox3f();
            Collect(root);
        }

        private void Collect(SoNode node)
        {
            var points = (node as SoCoordinate3)?.point ?? (node as SoVertexProperty)?.vertex;
            for (var i = 0; points != null && i < points.Count; i++)
                _box.ExtendBy(points[i]);

            var group = node as SoGroup;
            for (var i = 0; group != null && i < group.GetNumChildren(); i++)
                Collect(group.GetChild(i));
        }

        public SbBox3f GetBoundingBox()
        {
            return _box;
        }
    }

    public class SoRayPickAction
    {
        private readonly SoPickedPointList _picked = new SoPickedPointList();

        public SoRayPickAction(SbViewportRegion region)
        {
        }

        public void SetRadius(float radius)
        {
        }

        public void SetPoint(SbVec2s point)
        {
        }

        public void SetPickAll(bool pickAll)
        {
        }

        public void Apply(SoNode root)
        {
        }

        public SoPickedPointList GetPickedPointList()
        {
            return _picked;
        }
    }

    public class SoGLRenderAction
    {
        public enum TransparencyTypes { NO_SORT, BLEND, SORTED_PIXEL }
    }
}

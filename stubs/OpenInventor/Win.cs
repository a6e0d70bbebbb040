// Stand-in for Open Inventor .NET (OIV.Inventor), which can't be had here: the Windows Forms
// viewer. It keeps the scene graph, the camera and the viewport (the parent control's size) and
// passes events given to it to the event callback; it draws nothing.
using System;
using System.Windows.Forms;
using OIV.Inventor.Events;
using OIV.Inventor.Nodes;

namespace OIV.Inventor
{
    public class SoSceneManager
    {
        public enum AntialiasingModes { AUTO, FSAA, SUPERSAMPLING }

        private SoNode _sceneGraph;

        public void SetSceneGraph(SoNode sceneGraph)
        {
            _sceneGraph = sceneGraph;
        }

        public SoNode GetSceneGraph()
        {
            return _sceneGraph;
        }

        public void SetAntialiasing(float quality, AntialiasingModes mode)
        {
        }
    }
}

namespace OIV.Inventor.Win
{
    public static class SoWin
    {
        public static void Init()
        {
        }
    }
}

namespace OIV.Inventor.Win.Viewers
{
    public delegate bool SoEventCallback(SoEvent ev);

    public class SoWinViewer : IDisposable
    {
        public enum Types { BROWSER, EDITOR }

        public enum CursorStyles { CLASSIC, XOR, SHADOW }

        private readonly Control _parent;
        private readonly SoSceneManager _sceneManager = new SoSceneManager();
        private SoCamera _camera = new SoPerspectiveCamera();

        public SoWinViewer(Control parent)
        {
            _parent = parent;
        }

        public SoEventCallback EventFunction { get; set; }

        public Cursor Cursor
        {
            get { return _parent.Cursor; }
            set { _parent.Cursor = value; }
        }

        public void SetCameraType(Type cameraType)
        {
            _camera = (SoCamera)Activator.CreateInstance(cameraType);
        }

        public SoCamera GetCamera()
        {
            return _camera;
        }

        public SoSceneManager GetSceneManager()
        {
            return _sceneManager;
        }

        public void SetSceneGraph(SoNode sceneGraph)
        {
            _sceneManager.SetSceneGraph(sceneGraph);
        }

        public void GetViewport(out short x, out short y, out short width, out short height)
        {
            x = 0;
            y = 0;
            width = (short)_parent.Width;
            height = (short)_parent.Height;
        }

        public SbViewportRegion GetViewportRegion()
        {
            return new SbViewportRegion(new SbVec2i32(_parent.Width, _parent.Height));
        }

        public void SetStealFocus(bool stealFocus)
        {
        }

        public void SetCursorStyle(CursorStyles style)
        {
        }

        public void SetTransparencyType(OIV.Inventor.Actions.SoGLRenderAction.TransparencyTypes type)
        {
        }

        public void SetViewing(bool viewing)
        {
        }

        public void SetBackgroundColor(SbColor color)
        {
        }

        public void Render()
        {
        }

        public void ViewAll()
        {
        }

        public void Dispose()
        {
        }
    }

    public class SoWinFullViewer : SoWinViewer
    {
        public enum BuildFlags { BUILD_NONE, BUILD_DECORATION, BUILD_POPUP, BUILD_ALL }

        public SoWinFullViewer(Control parent)
            : base(parent)
        {
        }
    }

    public class SoWinPlaneViewer : SoWinFullViewer
    {
        public SoWinPlaneViewer(Control parent, string name, bool embed, BuildFlags flags, Types type)
            : base(parent)
        {
        }
    }
}

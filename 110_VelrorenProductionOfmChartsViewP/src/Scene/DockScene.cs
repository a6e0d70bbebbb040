// Written for this build: the first commit uses the view port's scene (the layout of its panes:
// MultiViewPortControl builds panes from it and writes the panes back into it; 112 saves and
// loads it as XML; 101 reads it for the cloud layout) but no part holds it. Only the members that
// their callers use. The XML form is the one 122's converter writes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using Infragistics.Windows.DockManager;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Charts.ViewPort.Messages;
using Velroren.Production.Ofm.Common.Dashboard;

namespace Velroren.Production.Ofm.Charts.ViewPort.Scene
{
    /// <summary>
    /// A part of a scene: a dock port (one view) or a zone that holds other parts.
    /// </summary>
    public interface IDockPane
    {
        /// <summary>Share of the holding zone, along the zone's splitter direction.</summary>
        int RelativeSize { get; set; }

        /// <summary>Orientation of the zone that holds the part.</summary>
        Orientation ParentOrientation { get; set; }
    }

    public interface IDockPaneContainer
    {
        IList<IDockPane> ViewPorts { get; }
    }

    public interface IDockPort : IDockPane
    {
        /// <summary>The pane built for the port.</summary>
        ContentPane ContentPaneParent { get; set; }
    }

    /// <summary>
    /// One view of a scene, with its header and settings.
    /// </summary>
    public class DockPort : IDockPort
    {
        public string Name { get; set; }

        public string Header { get; set; }

        public IDockControl Control { get; set; }

        public bool CanEditHeader { get; set; }

        public bool AllowClose { get; set; } = true;

        public bool ShowViewPort { get; set; } = true;

        public int RelativeSize { get; set; } = 100;

        public Orientation ParentOrientation { get; set; }

        public ContentPane ContentPaneParent { get; set; }
    }

    /// <summary>
    /// Parts side by side (Vertical splitter) or stacked (Horizontal splitter).
    /// </summary>
    public class DockSplitZone : IDockPane, IDockPaneContainer
    {
        public DockSplitZone(Orientation orientation)
        {
            SplitterOrientation = orientation;
        }

        public Orientation SplitterOrientation { get; set; }

        public IList<IDockPane> ViewPorts { get; } = new List<IDockPane>();

        public int RelativeSize { get; set; } = 100;

        public Orientation ParentOrientation { get; set; }
    }

    /// <summary>
    /// Parts shown as tabs.
    /// </summary>
    public class DockTabZone : IDockPane, IDockPaneContainer
    {
        public IList<IDockPane> ViewPorts { get; } = new List<IDockPane>();

        public int RelativeSize { get; set; } = 100;

        public Orientation ParentOrientation { get; set; }
    }

    /// <summary>
    /// The layout of a view port's panes.
    /// </summary>
    public class DockScene
    {
        public string Title { get; set; } = string.Empty;

        public bool AllowFloatingWindow { get; set; } = true;

        public bool AllowPinning { get; set; }

        public IDockPane TopZone { get; set; }

        /// <summary>
        /// The scene as XML: a DockScene element holding DockSplitZone, DockTabZone and DockPort
        /// elements. A port keeps its view's type name (DataType) and ControlId, not the view.
        /// </summary>
        public string SceneToXml()
        {
            var scene = new XElement("DockScene",
                new XAttribute("Title", Title ?? string.Empty),
                new XAttribute("AllowFloatingWindow", AllowFloatingWindow.ToString()),
                new XAttribute("AllowPinning", AllowPinning.ToString()));
            if (TopZone != null)
            {
                scene.Add(ToXml(TopZone));
            }

            return scene.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Reads a scene written by SceneToXml (or held in a DashboardLayout element). Each port
        /// gets a stand-in view that carries its ControlId, for the dashboard to swap for the live
        /// view with that id.
        /// </summary>
        public static DockScene XmlToScene(string xml)
        {
            var root = XElement.Parse(xml);
            var element = root.Name == "DockScene" ? root : root.Descendants("DockScene").First();
            var scene = new DockScene
            {
                Title = (string)element.Attribute("Title") ?? string.Empty,
                AllowFloatingWindow = ReadBool(element, "AllowFloatingWindow", true),
                AllowPinning = ReadBool(element, "AllowPinning", false)
            };
            var top = element.Elements().FirstOrDefault();
            scene.TopZone = top == null ? new DockSplitZone(Orientation.Horizontal) : FromXml(top);
            return scene;
        }

        private static XElement ToXml(IDockPane pane)
        {
            var port = pane as DockPort;
            if (port != null)
            {
                var saved = port.Control as SavedDockControl;
                return new XElement("DockPort",
                    new XAttribute("DataType", saved != null ? saved.DataType : port.Control?.GetType().Name ?? string.Empty),
                    new XAttribute("AllClose", port.AllowClose.ToString()),
                    new XAttribute("ShowViewPort", port.ShowViewPort.ToString()),
                    new XAttribute("RelativeSize", port.RelativeSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("Name", port.Name ?? string.Empty),
                    new XAttribute("Header", port.Header ?? string.Empty),
                    new XAttribute("CanEditHeader", port.CanEditHeader.ToString()),
                    new XAttribute("ControlId", port.Control?.ControlId ?? string.Empty));
            }

            var split = pane as DockSplitZone;
            var element = split != null
                ? new XElement("DockSplitZone", new XAttribute("Orientation", ((int)split.SplitterOrientation).ToString(CultureInfo.InvariantCulture)))
                : new XElement("DockTabZone");
            element.AddFirst(new XAttribute("RelativeSize", pane.RelativeSize.ToString(CultureInfo.InvariantCulture)));
            foreach (var child in ((IDockPaneContainer)pane).ViewPorts)
            {
                element.Add(ToXml(child));
            }

            return element;
        }

        private static IDockPane FromXml(XElement element)
        {
            int relativeSize = (int?)element.Attribute("RelativeSize") ?? 100;
            if (element.Name == "DockPort")
            {
                return new DockPort
                {
                    Name = (string)element.Attribute("Name"),
                    Header = (string)element.Attribute("Header"),
                    AllowClose = ReadBool(element, "AllClose", true),
                    ShowViewPort = ReadBool(element, "ShowViewPort", true),
                    CanEditHeader = ReadBool(element, "CanEditHeader", false),
                    RelativeSize = relativeSize,
                    Control = new SavedDockControl((string)element.Attribute("ControlId"), (string)element.Attribute("DataType"))
                };
            }

            IDockPaneContainer zone;
            if (element.Name == "DockTabZone")
            {
                zone = new DockTabZone { RelativeSize = relativeSize };
            }
            else if (element.Name == "DockSplitZone")
            {
                zone = new DockSplitZone((Orientation)((int?)element.Attribute("Orientation") ?? 0)) { RelativeSize = relativeSize };
            }
            else
            {
                throw new FormatException("Unknown element in a dock scene: " + element.Name);
            }

            foreach (var child in element.Elements())
            {
                zone.ViewPorts.Add(FromXml(child));
            }

            return (IDockPane)zone;
        }

        private static bool ReadBool(XElement element, string name, bool defaultValue)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? defaultValue : bool.Parse(attribute.Value);
        }
    }

    /// <summary>
    /// The view of a port read from XML: only its id and type name, until the dashboard puts the
    /// live view with that id in its pane.
    /// </summary>
    public class SavedDockControl : IDockControl
    {
        public SavedDockControl(string controlId, string dataType)
        {
            ControlId = controlId;
            DataType = dataType;
        }

        public string ControlId { get; set; }

        public string DataType { get; }

        public string HeaderTitle { get; set; }

        public string HeaderTitleNoEvent
        {
            set { HeaderTitle = value; }
        }

        public IDockControlManager DockControlManager { get; set; }

        public object DockParent { get; set; }

        public bool IsActive { get; set; }

        public bool IsSelected { get; set; }

        public bool CanEditHeader { get; set; }

        public ImageSource HeaderImage { get; set; }

        public object DataContext { get; set; }

        public void Refresh()
        {
        }

        public object RunToolbarMessage(ToolbarMessage message)
        {
            return null;
        }

        public void Dispose()
        {
        }
    }
}

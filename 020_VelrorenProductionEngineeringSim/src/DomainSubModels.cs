/*
 * Converts two- and three-phase separators from the engineering model into OLGA separator nodes,
 * and declares the plain data holders used for diagram layout and branch grouping. GenerateFrom
 * sets the node's type, tag and IDs, fills the parameter block with label, phase, initial pressure
 * in OLGA units, orientation and unit strings, then registers the unit-only variables in
 * OlgaData.ExtraData and logs the conversion. For each separator outlet without a connection, it
 * calls GenerateExtraConnection, which adds a new flowpath and pressure node to the flow component
 * and links separator to flowpath and flowpath to pressure. The remaining classes carry layout
 * values and equipment grouped by branch or flowline, with no behaviour beyond their constructors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using ALDEREL.Olga.PipeDiscretization;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    #region Seperators

    /// <summary>
    /// Separator class
    /// </summary>
    public class OlgaSeparator : OlgaNode
    {

        /// <summary>
        /// Created empty in the constructor; nothing in this file fills it.
        /// </summary>
        public SeperatorTrendData TrendData { get; set; }
        /// <summary>
        /// Parameter block that GenerateFrom fills by appending to its value lists.
        /// </summary>
        public OlgaSeperatorParameters Parameters { get; set; }

        /// <summary>
        /// Both member objects are created here, so a separator must come from this constructor
        /// before GenerateFrom is called. A fresh instance matters because GenerateFrom appends to
        /// value lists rather than replacing them.
        /// </summary>
        public OlgaSeparator()
            : base()
        {
            Parameters = new OlgaSeperatorParameters();
            TrendData = new SeperatorTrendData();
        }

        /// <summary>
        /// Gives an unconnected two-phase outlet somewhere to discharge: one new flowpath and one
        /// new pressure node, each built from the separator, plus two connections chaining
        /// separator to flowpath and flowpath to pressure. Every call adds two network items and
        /// two connections, so calling it once per missing port yields one separate chain per port.
        /// </summary>
        private void GenerateExtraConnection(OlgaFlowComponent flowComponent, TwoPhaseSeparator separator)
        {
            // flowpath
            OlgaFlowpath newFlowpath = new OlgaFlowpath();
            newFlowpath.GenerateNew(separator);

            // pressure
            OlgaPressure pressure = new OlgaPressure();
            pressure.GenerateNew(separator);

            // add pressure and flowpath to network collection
            flowComponent.NetworkCollection.NetworkEquipment.Add(pressure);
            // Both items go into the same list that holds the rest of the network equipment.
            flowComponent.NetworkCollection.NetworkEquipment.Add(newFlowpath);

            // connection
            OlgaConnection newConnection = new OlgaConnection();
            // The first connection joins the separator to the new flowpath; this overload passes
            // no outlet type to GenerateDudPath, unlike the three-phase one.
            newConnection.GenerateDudPath(separator, newFlowpath);
            flowComponent.ConnectionCollection.Connections.Add(newConnection);

            newConnection = new OlgaConnection();
            // The second connection completes the chain by joining the flowpath to the pressure
            // node.
            newConnection.GenerateNew(newFlowpath, pressure);
            flowComponent.ConnectionCollection.Connections.Add(newConnection);
        }

        /// <summary>
        /// Builds the same flowpath, pressure and two-connection chain as the two-phase overload,
        /// differing only in passing the outlet type to GenerateDudPath for the separator-side
        /// connection.
        /// </summary>
        private void GenerateExtraConnection(OlgaFlowComponent flowComponent, 
            ThreePhaseSeparator separator, SeparatorOutletType outletType)
        {
            // flowpath
            OlgaFlowpath newFlowpath = new OlgaFlowpath();
            newFlowpath.GenerateNew(separator);

            // pressure
            OlgaPressure pressure = new OlgaPressure();
            pressure.GenerateNew(separator);

            // add pressure and flowpath to network collection
            flowComponent.NetworkCollection.NetworkEquipment.Add(pressure);
            flowComponent.NetworkCollection.NetworkEquipment.Add(newFlowpath);

            // connection
            OlgaConnection newConnection = new OlgaConnection();
            newConnection.GenerateDudPath(separator, newFlowpath, outletType);
            flowComponent.ConnectionCollection.Connections.Add(newConnection);

            newConnection = new OlgaConnection();
            newConnection.GenerateNew(newFlowpath, pressure);
            flowComponent.ConnectionCollection.Connections.Add(newConnection);
        }

        /// <summary>
        /// Fills this node from a two-phase separator. Type must be assigned before Tag, and
        /// Parameters.Type before Parameters.Tag, because each tag is built from them. Example: a
        /// separator named "Sep A  " is trimmed to "Sep A"; if ConvertToOlga returns X for it, Tag
        /// becomes "SEPARATOR_X" and Parameters.Tag becomes "SEPARATOR_X.PARAMETERS.X". Because
        /// value lists are appended, a second call on the same instance would add a second label
        /// and phase.
        /// </summary>
        internal void GenerateFrom(OlgaFlowComponent flowComponent, TwoPhaseSeparator separator)
        {
            // The pressure, length, temperature and fraction unit strings, and the pressure
            // conversion below, all come from this instance's OlgaUnits.
            UnitManager unitManager = UnitManager.Instance;

            // Basic
            // Type
            this.Type = "SEPARATOR";

            // Tag
            this.Tag = this.Type + "_" + ConversionHelper.ConvertToOlga(separator.Name.TrimEnd(' '));

            // ID
            this.ID = separator.Id;
            // ID takes the separator's Id, while AssociatedID keeps the instance part of its
            // durable identifier.
            this.AssociatedID = separator.DurableId.Instance;

            // Parameters
            Parameters.Type = "PARAMETERS";
            Parameters.Tag = this.Tag + "." + Parameters.Type + "."
                + ConversionHelper.ConvertToOlga(separator.Name.TrimEnd(' '));
            // The untrimmed name is kept as the label, while both tags use the trimmed and
            // converted form.
            Parameters.Label.Values.Add(separator.Name);
            Parameters.Phase.Values.Add("TWO");
            // Efficiency is written only on the two-phase path. Invariant culture keeps the
            // decimal point as '.' whatever the machine's locale.
            Parameters.Efficiency.Values.Add(separator.Efficiency.ToString(CultureInfo.InvariantCulture));
            // The unit string and the converted value both come from OlgaUnits, so the written
            // number is in the unit declared here.
            Parameters.InitPressure.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            Parameters.InitPressure.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();

            // separator.Pressure is converted into the OLGA pressure unit before formatting;
            // invariant culture again fixes the decimal separator.
            Parameters.InitPressure.Values.Add(
                unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Pressure, separator.Pressure).ToString(CultureInfo.InvariantCulture));

            // Check if the pump is above/below the separator
            if (separator.ConnectionsFrom.Any() && separator.ConnectionsFrom.First().EndEquipment is Pump)
            {
                // Chosen only when the separator has at least one outgoing connection and the
                // first of them ends at a Pump. Any() is checked first, so First() is never called
                // on an empty sequence.
                Parameters.Orientation.Values.Add("VERTICAL");
            }
            else
            {
                // Chosen when there are no outgoing connections, or when the first one ends at
                // anything other than a Pump, even if a later one ends at a Pump.
                Parameters.Orientation.Values.Add("HORIZONTAL");
            }

            // Generate a dud path and pressure for separator if any port is missing
            if (!separator.GetConnections(separator.TopOutletPort).Any())
            {
                // Top and bottom are checked independently, so a separator with neither outlet
                // connected gets two separate flowpath-and-pressure chains.
                GenerateExtraConnection(flowComponent, separator);
            }

            if (!separator.GetConnections(separator.BottomOutletPort).Any())
            {
                GenerateExtraConnection(flowComponent, separator);
            }

            // Diameter, length, temperatures and oil level receive only their units here; no value
            // is added for them in this method.
            Parameters.Diameter.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Parameters.Diameter.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

            Parameters.Length.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Parameters.Length.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

            Parameters.InitTemperature.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            Parameters.InitTemperature.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            Parameters.InitOilLevel.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Parameters.InitOilLevel.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

            Parameters.TAmbient.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            Parameters.TAmbient.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            // These unit-only variables are registered in OlgaData.ExtraData against this node.
            // The three-phase version registers two more.
            OlgaData.ExtraData.Add(this, new OlgaVariable[]
            {
                Parameters.Diameter, Parameters.Length, Parameters.InitTemperature, Parameters.InitOilLevel, Parameters.TAmbient
            });

            // Values[0] is the label added earlier in this call, provided the list was empty on
            // entry.
            Logger.Write("Converted " + this.Parameters.Label.Values[0], MessageType.mtInfo);
        }

        /// <summary>
        /// Generates OLGA Separator data.
        /// </summary>
        /// <param name="flowComponent">The flow component receiving any extra connections.</param>
        /// <param name="separator">The oil and water separator data.</param>
        internal void GenerateFrom(OlgaFlowComponent flowComponent, ThreePhaseSeparator separator)
        {
            // Three-phase counterpart of the method above, with the same tag, ID, pressure and
            // orientation rules. It differs in writing phase "THREE", setting no efficiency,
            // checking a third (middle) outlet, and adding two water variables to the extra data.
            UnitManager unitManager = UnitManager.Instance;

            // Basic
            // Type
            this.Type = "SEPARATOR";

            // Tag
            this.Tag = this.Type + "_" + ConversionHelper.ConvertToOlga(separator.Name.TrimEnd(' '));

            // ID
            this.ID = separator.Id;
            this.AssociatedID = separator.DurableId.Instance;

            // Parameters
            Parameters.Type = "PARAMETERS";
            Parameters.Tag = this.Tag + "." + Parameters.Type + "."
                + ConversionHelper.ConvertToOlga(separator.Name.TrimEnd(' '));
            Parameters.Label.Values.Add(separator.Name);
            Parameters.Phase.Values.Add("THREE");

            Parameters.InitPressure.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            Parameters.InitPressure.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();

            Parameters.InitPressure.Values.Add(
                unitManager.OlgaUnits.ConvertTo(UnitsType.ParameterType.Pressure, separator.Pressure).ToString(CultureInfo.InvariantCulture));

            // Check if the pump is above/below the separator
            if (separator.ConnectionsFrom.Any() && separator.ConnectionsFrom.First().EndEquipment is Pump)
            {
                Parameters.Orientation.Values.Add("VERTICAL");
            }
            else
            {
                Parameters.Orientation.Values.Add("HORIZONTAL");
            }

            // Generate a dud path and pressure for separator if any port is missing
            if (!separator.GetConnections(separator.TopOutletPort).Any())
            {
                GenerateExtraConnection(flowComponent, separator, SeparatorOutletType.top);
            }

            // Each of the three outlets is checked on its own, so up to three chains can be added,
            // each passed the outlet type it serves.
            if (!separator.GetConnections(separator.MiddleOutletPort).Any())
            {
                GenerateExtraConnection(flowComponent, separator, SeparatorOutletType.middle);
            }

            if (!separator.GetConnections(separator.BottomOutletPort).Any())
            {
                GenerateExtraConnection(flowComponent, separator, SeparatorOutletType.bottom);
            }

            Parameters.Diameter.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Parameters.Diameter.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

            Parameters.Length.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Parameters.Length.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

            Parameters.InitTemperature.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            Parameters.InitTemperature.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            Parameters.InitOilLevel.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Parameters.InitOilLevel.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

            Parameters.TAmbient.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            Parameters.TAmbient.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();

            // Water holdup is given the fraction unit and water level the length unit. Like the
            // other extra variables, they get units but no values here.
            Parameters.HHWatHoldup.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Fraction).ToString();
            Parameters.HHWatHoldup.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Fraction).ToString();

            Parameters.HHWatLevel.DefaultUnit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
            Parameters.HHWatLevel.Unit = unitManager.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();

            OlgaData.ExtraData.Add(this, new OlgaVariable[]
            {
                Parameters.Diameter, Parameters.Length, Parameters.InitTemperature, 
                Parameters.InitOilLevel, Parameters.TAmbient, 
                Parameters.HHWatHoldup, Parameters.HHWatLevel
            });

            // Same log line as the two-phase path, reading the label added at the start of this
            // call.
            Logger.Write("Converted " + this.Parameters.Label.Values[0], MessageType.mtInfo);
        }
    }

    #endregion

    /// <summary>
    /// Root of the diagram description. Every member starts as a new default object, so the getters
    /// return non-null values unless a caller assigns null.
    /// </summary>
    public class DomainSubModels
    {
        private Diagram _diagram = new Diagram();
        public Diagram Diagram
        {
            get { return _diagram; }
            set { _diagram = value; }
        }

        private CaseHost _caseHost = new CaseHost();
        public CaseHost CaseHost
        {
            get { return _caseHost; }
            set { _caseHost = value; }
        }

        private Properties _properties = new Properties();
        public Properties TheProperties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        private VisibleComponentTerminals _visCompTerminals = new VisibleComponentTerminals();
        public VisibleComponentTerminals VisCompTerminals
        {
            get { return _visCompTerminals; }
            set { _visCompTerminals = value; }
        }
    }

    public class CaseHost
    {
        /// <summary>
        /// Defaults describe a docked view with header "Plot" at position 1 and view type
        /// "PlotCaseView"; any of them can be overwritten through the setters.
        /// </summary>
        private string _header = "Plot";
        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }

        private int _position = 1;
        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private bool _docked = true;
        public bool Docked
        {
            get { return _docked; }
            set { _docked = value; }
        }

        private string _viewTypeID = "PlotCaseView";
        public string ViewTypeID
        {
            get { return _viewTypeID; }
            set { _viewTypeID = value; }
        }
    }

    /// <summary>
    /// One drawn element: an ID, its box in Bounds, a layout flag and the list of points it passes
    /// through, which starts empty rather than null.
    /// </summary>
    public class VisualObject
    {
        private string _id;
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A public field rather than a property, so callers can replace the whole Bounds object or
        /// edit its members directly.
        /// </summary>
        public Bounds Bounds = new Bounds();

        private bool _useDistAttachLayout;
        public bool UseDistAttachLayout
        {
            get { return _useDistAttachLayout; }
            set { _useDistAttachLayout = value; }
        }

        private List<PointF> _allPoints = new List<PointF>();
        public List<PointF> AllPoints
        {
            get { return _allPoints; }
            set { _allPoints = value; }
        }

    }

    /// <summary>
    /// Zoom and scroll values stay at 0 until set.
    /// </summary>
    public class Properties
    {
        private double _zoomFactor;
        public double ZoomFactor
        {
            get { return _zoomFactor; }
            set { _zoomFactor = value; }
        }
        private double _scrollX;
        public double ScrollX
        {
            get { return _scrollX; }
            set { _scrollX = value; }
        }
        private double _scrollY;
        public double ScrollY
        {
            get { return _scrollY; }
            set { _scrollY = value; }
        }
    }

    /// <summary>
    /// Has no members; it only gives DomainSubModels.VisCompTerminals a type.
    /// </summary>
    public class VisibleComponentTerminals
    {
    }

    /// <summary>
    /// A box given by its top-left corner plus width and height, all as doubles.
    /// </summary>
    public class Bounds
    {
        private double _top;
        public double Top
        {
            get { return _top; }
            set { _top = value; }
        }

        private double _left;
        public double Left
        {
            get { return _left; }
            set { _left = value; }
        }

        private double _width;
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private double _height;
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }
    }

    /// <summary>
    /// This file's own point type with double coordinates, defined in this namespace.
    /// </summary>
    public class PointF
    {
        private double _x;
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        private double _y;
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
    }

    /// <summary>
    /// A run of equipment with its connections. FirstNode and LastNode are taken at construction
    /// and are not updated if Nodes changes later.
    /// </summary>
    public class OuterBranch
    {
        public OuterBranch(List<Equipment> nodeList, List<Connection> connectionList)
        {
            Nodes = new List<Equipment>();
            // The caller's lists are stored by reference, not copied, so later changes to them
            // show up here.
            Nodes = nodeList;
            ConnectionList = new List<Connection>();
            ConnectionList = connectionList;
            // nodeList must hold at least one element, or indexing throws
            // ArgumentOutOfRangeException. With one element, FirstNode and LastNode are the same
            // equipment.
            FirstNode =  Nodes[0];
            LastNode = Nodes[nodeList.Count() - 1];

        }
        public List<Equipment> Nodes { get; set; }
        public List<Connection> ConnectionList { get; set; }
        public Equipment FirstNode { get; set; }
        public Equipment LastNode { get; set; }
    }

    /// <summary>
    /// Pairs a piece of equipment with an IsUpstream flag supplied by the caller; EquipmentLocation
    /// keeps a list of these.
    /// </summary>
    internal class ItemInFlowline
    {
        public ItemInFlowline(Equipment equipment, bool isUpstream)
        {
            Equipment = equipment;
            IsUpstream = isUpstream;
        }

        public Equipment Equipment { get; set; }

        public bool IsUpstream { get; set; }
    }

    /// <summary>
    /// Groups items against one flowline. ItemList starts empty, so callers can add to it straight
    /// away.
    /// </summary>
    internal class EquipmentLocation
    {
        public EquipmentLocation(Flowline flowline)
        {
            Flowline = flowline;
            ItemList = new List<ItemInFlowline>();
        }

        public Flowline Flowline { get; set; }

        public List<ItemInFlowline> ItemList { get; set; }
    }

    /// <summary>
    /// Unlike Bounds, stores the right and bottom edges rather than width and height; for example,
    /// left 10 and right 40 give a width of 30. The constructor assigns all four values as given,
    /// with no check that right exceeds left.
    /// </summary>
    internal class SchemBounds
    {
        public SchemBounds(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}

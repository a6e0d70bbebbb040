/*
 * Converts a well from the engineering model into OLGA input. One method wires a well head into
 * the network: it finds an internal node, either from a junction next to the well or by walking
 * connections to a flowline, a multi-branch junction or a separator, then adds a CLOSED end and a
 * flowpath per flow path and connects them in production order or reversed for injection. The
 * other turns one perforation into a WELL boundary with tag, position, completion-model keywords,
 * reservoir conditions and feed. Every keyword is an OlgaVariable whose Values list is appended
 * to.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// Represents a well boundary (perforation inflow) of the OLGA model
    /// </summary>
    public class Well : OlgaBoundaries
    {
        #region Fields
        /// <summary>
        /// Each variable is created with the OLGA keyword it writes. The generate methods only
        /// append strings to its Values list and, for dimensional keywords, set Unit and
        /// DefaultUnit, so keywords the chosen completion model does not use stay empty.
        /// </summary>
        private OlgaVariable _resPressure = new OlgaVariable("RESPRESSURE");
        private OlgaVariable _resTemperature = new OlgaVariable("RESTEMPERATURE");
        /// <summary>
        /// Only one of this option pair is written per call: CompletionOption sends the option name
        /// to INJOPTION when the injection flag is set and to PRODOPTION otherwise.
        /// </summary>
        private OlgaVariable _prodOption = new OlgaVariable("PRODOPTION");
        private OlgaVariable _injOption = new OlgaVariable("INJOPTION");
        /// <summary>
        /// INJECTIVITY and PRODI form the same kind of pair, filled through ProductivityIndex; the
        /// A, B and C coefficient pairs below are filled through CoefficientA, CoefficientB and
        /// CoefficientC.
        /// </summary>
        private OlgaVariable _injectivity = new OlgaVariable("INJECTIVITY");
        private OlgaVariable _prodI = new OlgaVariable("PRODI");
        private OlgaVariable _aInj = new OlgaVariable("AINJ");
        private OlgaVariable _bInj = new OlgaVariable("BINJ");
        private OlgaVariable _cProd = new OlgaVariable("CPROD");
        private OlgaVariable _cInj = new OlgaVariable("CINJ");
        private OlgaVariable _aProd = new OlgaVariable("APROD");
        private OlgaVariable _bProd = new OlgaVariable("BPROD");
        /// <summary>
        /// EXPONENTN is written directly rather than through a routing helper, so it has no
        /// separate injection variant.
        /// </summary>
        private OlgaVariable _exponentN = new OlgaVariable("EXPONENTN");
        private OlgaVariable _qMax = new OlgaVariable("QMAX");
        private OlgaVariable _hPay = new OlgaVariable("HPAY");
        private OlgaVariable _kPerm = new OlgaVariable("KPERM");
        private OlgaVariable _holeS = new OlgaVariable("HOLES");
        private OlgaVariable _skinS = new OlgaVariable("SKINS");
        private OlgaVariable _skinD = new OlgaVariable("SKIND");
        private OlgaVariable _resExt = new OlgaVariable("RESEXT");
        private OlgaVariable _feedName = new OlgaVariable("FEEDNAME");
        private OlgaVariable _feedVolFraction = new OlgaVariable("FEEDVOLFRACTION");
        /// <summary>
        /// Created with the well; neither conversion method in this class assigns or fills it.
        /// </summary>
        private Reservoir _reservoir = new Reservoir();
        #endregion

        #region Properties
        #region Reservoir
        public Reservoir Reservoir
        {
            get { return this._reservoir; }
            set { this._reservoir = value; }
        }
        /// <summary>
        /// Set to "1" by the perforation conversion whenever the perforation has an associated
        /// black oil fluid, giving that single feed a fraction of 1.
        /// </summary>
        public OlgaVariable FeedVolFraction
        {
            get { return this._feedVolFraction; }
            set { this._feedVolFraction = value; }
        }
        /// <summary>
        /// Receives the associated fluid's name; stays empty when the perforation has no fluid.
        /// </summary>
        public OlgaVariable FeedName
        {
            get { return this._feedName; }
            set { this._feedName = value; }
        }
        #endregion

        #region Options

        /// <summary>
        /// Holds the completion option name, such as BACKPRESSURE, for injection wells; the names
        /// come from ProdType even here, and since InjType lists the same names the text is
        /// identical.
        /// </summary>
        public OlgaVariable InjOption
        {
            get { return this._injOption; }
            set { this._injOption = value; }
        }

        public OlgaVariable ProdOption
        {
            get { return this._prodOption; }
            set { this._prodOption = value; }
        }

        /// <summary>
        /// Filled by the Fetkovitch and Vogel branches with the absolute open flow potential,
        /// converted in the gas or liquid flow rate unit that matches the completion phase.
        /// </summary>
        public OlgaVariable QMax
        {
            get { return this._qMax; }
            set { this._qMax = value; }
        }

        /// <summary>
        /// Set to 0.5 for gas and 1 for liquid in the PI, Fetkovitch and Jones branches, and to the
        /// model's SlopeN in the back pressure branch.
        /// </summary>
        public OlgaVariable ExponentN
        {
            get { return this._exponentN; }
            set { this._exponentN = value; }
        }

        #endregion

        #region Productivity Index
        /// <summary>
        /// The A, B and C coefficient properties are written through CoefficientA, CoefficientB and
        /// CoefficientC, which pick the INJ or PROD variant from the injection flag.
        /// </summary>
        public OlgaVariable AInj
        {
            get { return this._aInj; }
            set { this._aInj = value; }
        }

        public OlgaVariable BInj
        {
            get { return this._bInj; }
            set { this._bInj = value; }
        }

        public OlgaVariable CInj
        {
            get { return this._cInj; }
            set { this._cInj = value; }
        }

        public OlgaVariable AProd
        {
            get { return this._aProd; }
            set { this._aProd = value; }
        }

        public OlgaVariable BProd
        {
            get { return this._bProd; }
            set { this._bProd = value; }
        }

        public OlgaVariable CProd
        {
            get { return this._cProd; }
            set { this._cProd = value; }
        }

        /// <summary>
        /// PRODI holds the PI model's gas or liquid productivity index for producers; injectors get
        /// the same number in Injectivity instead.
        /// </summary>
        public OlgaVariable ProdI
        {
            get { return this._prodI; }
            set { this._prodI = value; }
        }

        /// <summary>
        /// KPerm, HPay, HoleS, SkinS, SkinD and ResExt are filled only by the Darcy branch of
        /// generateOilModel.
        /// </summary>
        public OlgaVariable KPerm
        {
            get { return this._kPerm; }
            set { this._kPerm = value; }
        }

        public OlgaVariable HPay
        {
            get { return this._hPay; }
            set { this._hPay = value; }
        }

        public OlgaVariable HoleS
        {
            get { return this._holeS; }
            set { this._holeS = value; }
        }

        public OlgaVariable SkinS
        {
            get { return this._skinS; }
            set { this._skinS = value; }
        }

        public OlgaVariable SkinD
        {
            get { return this._skinD; }
            set { this._skinD = value; }
        }

        public OlgaVariable ResExt
        {
            get { return this._resExt; }
            set { this._resExt = value; }
        }

        public OlgaVariable Injectivity
        {
            get { return this._injectivity; }
            set { this._injectivity = value; }
        }
        #endregion

        #region Reservoir
        /// <summary>
        /// Both reservoir values are converted to the OLGA unit system on every perforation
        /// conversion, whichever completion model is used.
        /// </summary>
        public OlgaVariable ResTemperature
        {
            get { return this._resTemperature; }
            set { this._resTemperature = value; }
        }

        public OlgaVariable ResPressure
        {
            get { return this._resPressure; }
            set { this._resPressure = value; }
        }
        #endregion
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the OLGA internal node for a junction, matching existing nodes by the first
        /// value of their label against the junction name. When none matches, a new node is
        /// generated from the junction and appended to the given list, so a later call for the same
        /// junction finds it instead of creating a second one. A null junction yields null without
        /// touching the list.
        /// </summary>
        internal OlgaInternal GetInternalNode(List<NetworkEquipment> listEquipment, Junction junction)
        {
            if (junction != null)
            {
                foreach (OlgaInternal _n in listEquipment.OfType<OlgaInternal>())
                {
                    // Label.Values[0] requires every internal node in the list to carry at least
                    // one label value; an empty label list would throw here.
                    if ((_n != null) && (_n.Parameters.Label.Values[0] == junction.Name))
                    {
                        return _n;
                    }
                }
                OlgaInternal _jn = new OlgaInternal();
                _jn.GenerateFrom(junction);
                listEquipment.Add(_jn);

                return _jn;
            }
            return null;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Wires one well head into the network of the given flow component. It first looks for the
        /// internal node the well's flow paths attach to, then for each borehole emits a CLOSED end
        /// and a flowpath per flow path plus the connections between them. New equipment goes into
        /// the component's network equipment list and all connections into its
        /// ConnectionCollection.
        /// </summary>
        internal void GenerateFrom(OlgaFlowComponent flowComponent, WellHead well)
        {
            #region Local Variables
            // Set when the connection walk stops at a two- or three-phase separator; the flowpaths
            // then connect to the separator instead of to node, and boundaryEquipment and
            // boundaryConnection decide the terminal names.
            bool hasSeparator = false;
            Equipment boundaryEquipment = null;
            Connection boundaryConnection = null;
            // Counts feed-inlet connections made in this call, so successive flowpaths into a
            // separator feed get INLET_1, INLET_2 and so on; being local, the numbering restarts
            // on every call.
            int injNameCount = 0;
            OlgaInternal node = null;
            bool noJunction = true;
            #endregion

            #region Internal Node for Wells
            // Nodes, closed ends and flowpaths created below are added to this list, which
            // GetInternalNode and the junction search also read.
            List<NetworkEquipment> tempListOfEquipment = flowComponent.NetworkCollection.NetworkEquipment;

            //Look connections to well 
            if (well.ConnectionsTo.Any()) //if upstream exists (well to job)
            {
                // Only the first incoming connection is inspected; if its start is a junction,
                // that junction's internal node is used. ConnectionsFrom is checked only when the
                // well has no incoming connection at all, so an incoming connection from a
                // non-junction skips the downstream check.
                Equipment upstream = well.ConnectionsTo.First().StartEquipment;
                if (upstream is Junction)
                {
                    noJunction = false;
                    node = this.GetInternalNode(tempListOfEquipment, upstream as Junction);
                }
            }
            else if (well.ConnectionsFrom.Any())
            {
                Equipment downstream = well.ConnectionsFrom.First().EndEquipment;
                if (downstream is Junction)
                {
                    noJunction = false;
                    node = this.GetInternalNode(tempListOfEquipment, downstream as Junction);
                }
            }

            //If no adjacent junction was found, search along the connections.
            if (noJunction)
            {
                // Without an adjacent junction, the walk starts from the well's first outgoing
                // connection and falls back to its first incoming one, the reverse of the
                // preference above. The connection taken from the well is kept as
                // boundaryConnection for the separator terminal names.
                Equipment next = null;
                //Find boundary of the well.
                if (well.ConnectionsFrom.Any())
                {
                    next = well.ConnectionsFrom.First().EndEquipment;
                    boundaryConnection = well.ConnectionsFrom.First();
                }
                else if (well.ConnectionsTo.Any())
                {
                    next = well.ConnectionsTo.First().StartEquipment;
                    boundaryConnection = well.ConnectionsTo.First();
                }

                // A well with no connections leaves next and node null, so each of its flowpaths
                // gets only the CLOSED connection.
                if (next != null)
                {
                    bool breakLoop = false;
                    // Each pass classifies next: a flowline ends the walk with a new internal
                    // node; a boundary junction with more than two connections ends it, reusing a
                    // node of the same name if one exists; a separator ends it as the boundary;
                    // anything else moves one step. A step follows next's first outgoing
                    // connection when the well and next both have one, otherwise its first
                    // incoming connection when both have one, and otherwise the walk stops.
                    do
                    {
                        //Search for Flowline
                        if (next is Flowline)
                        {
                            //Flowline will be used as pipe
                            node = new OlgaInternal();
                            // The node is generated from the well, not from the flowline, and is
                            // added without looking for an existing node first.
                            node.GenerateFrom(well);
                            tempListOfEquipment.Add(node);
                            break;
                        }
                        //Search for boundary equipment.
                        else if (ConversionHelper.IsBoundaryEquipment(next))
                        {
                            //Look if the junction is a true junction, or if its a separator into a headerin
                            //Detecting if it is a separator into a headerin: 
                            //Connections count is larger the 2 elements
                            //Connections is the same as the Node.
                            if (next is Junction && (next as Junction).GetConnections().Count() > 2)
                            {
                                //Check if there is currently a node
                                //Jump to use as internal node
                                foreach (OlgaInternal internalN in tempListOfEquipment.OfType<OlgaInternal>())
                                {
                                    // Only an existing node is reused here; unlike GetInternalNode
                                    // no node is created, so node may stay null and the flowpaths
                                    // then get only their CLOSED connection.
                                    if ((internalN != null) && (internalN.Parameters.Label.Values[0] == next.Name))
                                    {
                                        node = internalN;
                                        breakLoop = true;
                                        break;
                                    }
                                }
                                //Stop searching whether or not a node was found
                                breakLoop = true;
                            }
                            else
                            {
                                // Boundary equipment that is neither a multi-branch junction nor a
                                // separator is stepped through in the same way as ordinary
                                // equipment.
                                if (next is TwoPhaseSeparator || next is ThreePhaseSeparator)
                                {
                                    boundaryEquipment = next;
                                    hasSeparator = true;
                                    break;

                                }

                                else if (well.ConnectionsFrom.Any() && next.ConnectionsFrom.Any())
                                {
                                    next = next.ConnectionsFrom.First().EndEquipment;
                                }
                                else if (well.ConnectionsTo.Any() && next.ConnectionsTo.Any())
                                {
                                    next = next.ConnectionsTo.First().StartEquipment;
                                }
                                else
                                {
                                    breakLoop = true;
                                }
                            }
                        }
                        else if (well.ConnectionsFrom.Any() && next.ConnectionsFrom.Any())
                        {
                            next = next.ConnectionsFrom.First().EndEquipment;
                        }
                        else if (well.ConnectionsTo.Any() && next.ConnectionsTo.Any())
                        {
                            next = next.ConnectionsTo.First().StartEquipment;
                        }
                        else
                        {
                            breakLoop = true;
                        }

                    }
                    while (!breakLoop);
                }

            }

            #endregion

            //For each borehole in well, create a relation to it
            foreach (Borehole borehole in well.Boreholes)
            {
                //reference to flowpaths of this borehole
                //Flowpaths 
                List<FlowPath> _flowPaths = well.FlowPaths.ToList();
                // The inner loop runs over all of the well's flow paths for every borehole, and
                // FPLabel comes from the flow path's index in that list, so the third flow path is
                // labelled FP_2 on each pass.
                foreach (FlowPath flowPath in _flowPaths)
                {
                    //Create a CLOSED equipment, used as closure on the open part of branch
                    string FPLabel = "FP_" + _flowPaths.IndexOf(flowPath);
                    // The closed end and its flowpath are generated with the same FPLabel, so each
                    // pair is identified by the same index.
                    OlgaClosed _cEquipment = new OlgaClosed();
                    _cEquipment.GenerateFrom(well, FPLabel);
                    tempListOfEquipment.Add(_cEquipment);

                    //Create a flowpath element to represent a flowpath
                    OlgaFlowpath flowpath = new OlgaFlowpath();
                    flowpath.GenerateFrom(well, borehole, flowPath, FPLabel);

                    //Add a flowpath
                    tempListOfEquipment.Add(flowpath);

                    // The flow path's total length is passed, together with the injection flag, to
                    // every equipment placement on this flowpath.
                    double depth = flowPath.GetTotalLength();

                    //Look for local equipment
                    foreach (FlowPathNode fpNode in flowPath)
                    {
                        // Only nodes whose parent object is Equipment are placed; other parent
                        // types are skipped. The name passed along is the OLGA conversion of the
                        // well name joined to FPLabel with an underscore.
                        NamedItem item = fpNode.ParentObject;
                        if (item is Equipment)
                        {
                            flowpath.AddEquipmentToWellByPosition(
                                item as Equipment,
                                depth,
                                well.IsInjection,
                                ConversionHelper.ConvertToOlga(well.Name + "_" + FPLabel)
                                );
                        }
                    }

                    // Producers connect the flowpath to the separator or node and the closed end
                    // to the flowpath; injectors build the same pairs with terminals or arguments
                    // swapped.
                    if (!well.IsInjection)
                    {
                        if (hasSeparator)
                        {
                            //Create Connections
                            OlgaConnection newConnection = new OlgaConnection()
                            {
                                Terminal1 = new OlgaTerminal(),
                                Terminal2 = new OlgaTerminal()
                            };

                            // Terminal1 is the flowpath's OUTLET and Terminal2 the separator,
                            // tagged SEPARATOR_ plus the converted, right-trimmed separator name.
                            newConnection.Terminal1.NCTag = flowpath.Tag;
                            newConnection.Terminal1.Name = "OUTLET";

                            newConnection.Terminal2.NCTag = "SEPARATOR_" + ConversionHelper.ConvertToOlga(boundaryEquipment.Name.TrimEnd(' '));

                            // The terminal name depends on which separator slot equals the well's
                            // boundaryConnection: feed inlet gives a numbered INLET_n, top outlet
                            // GAS_1 and bottom outlet OIL_1; if it equals no slot, Terminal2 gets
                            // no name here.
                            if (boundaryEquipment is TwoPhaseSeparator)
                            {
                                TwoPhaseSeparator separator = boundaryEquipment as TwoPhaseSeparator;
                                //if feed,then inlet, else if top outlet its a gas outlet else if bottom outlet then oil
                                if (separator.FeedInlet == boundaryConnection)
                                {
                                    injNameCount++;
                                    newConnection.Terminal2.Name = "INLET_" + injNameCount.ToString();
                                }
                                else if (separator.TopOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal2.Name = "GAS_1";
                                }
                                else if (separator.BottomOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal2.Name = "OIL_1";
                                }

                            }
                            else if (boundaryEquipment is ThreePhaseSeparator)
                            {
                                // Same selection as for the two-phase separator, with the middle
                                // outlet added as WATER_1.
                                ThreePhaseSeparator separator = boundaryEquipment as ThreePhaseSeparator;

                                //if feed,then inlet, else if top outlet its a gas outlet else if bottom outlet then oil
                                if (separator.FeedInlet == boundaryConnection)
                                {
                                    injNameCount++;
                                    newConnection.Terminal2.Name = "INLET_" + injNameCount.ToString();
                                }
                                else if (separator.TopOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal2.Name = "GAS_1";
                                }
                                else if (separator.MiddleOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal2.Name = "WATER_1";
                                }
                                else if (separator.BottomOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal2.Name = "OIL_1";
                                }

                            }
                            flowComponent.ConnectionCollection.Connections.Add(newConnection);

                            //Closed connection
                            newConnection = new OlgaConnection();
                            // After the separator connection, the closed end is linked with the
                            // closed equipment as first argument and the flowpath as second.
                            newConnection.GenerateNew(_cEquipment, flowpath);
                            flowComponent.ConnectionCollection.Connections.Add(newConnection);
                        }
                        else
                        {
                            //Create Connections
                            OlgaConnection newConnection = new OlgaConnection();
                            // node is null when the search found no junction, flowline or reusable
                            // node; then only the closed connection below is added.
                            if (node != null)
                            {
                                // Producers pass flowpath first and node second; the injection
                                // branch uses the opposite order.
                                newConnection.GenerateNew(flowpath, node);
                                flowComponent.ConnectionCollection.Connections.Add(newConnection);
                            }

                            //Closed connection
                            newConnection = new OlgaConnection();
                            newConnection.GenerateNew(_cEquipment, flowpath);
                            flowComponent.ConnectionCollection.Connections.Add(newConnection);
                        }

                    }
                    else
                    {
                        //Reverse
                        if (hasSeparator)
                        {
                            //Create Connections
                            OlgaConnection newConnection = new OlgaConnection()
                            {
                                Terminal1 = new OlgaTerminal(),
                                Terminal2 = new OlgaTerminal()
                                {
                                    NCTag = flowpath.Tag,
                                    Name = "OUTLET"
                                }
                            };

                            // Reversed for injection: the separator is Terminal1 and the
                            // flowpath's OUTLET is Terminal2, with the same slot-based naming
                            // applied to Terminal1.
                            newConnection.Terminal1.NCTag = "SEPARATOR_" + ConversionHelper.ConvertToOlga(boundaryEquipment.Name.TrimEnd(' '));

                            if (boundaryEquipment is TwoPhaseSeparator)
                            {
                                TwoPhaseSeparator separator = boundaryEquipment as TwoPhaseSeparator;

                                //if feed,then inlet, else if top outlet its a gas outlet else if bottom outlet then oil
                                if (separator.FeedInlet == boundaryConnection)
                                {
                                    injNameCount++;
                                    newConnection.Terminal1.Name = "INLET_" + injNameCount.ToString();
                                }
                                else if (separator.TopOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal1.Name = "GAS_1";
                                }
                                else if (separator.BottomOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal1.Name = "OIL_1";
                                }

                            }
                            else
                            {
                                // Any separator that is not two-phase is handled as three-phase
                                // here, which holds because boundaryEquipment is only ever
                                // assigned a two- or three-phase separator.
                                ThreePhaseSeparator separator = boundaryEquipment as ThreePhaseSeparator;

                                //if feed,then inlet, else if top outlet its a gas outlet else if bottom outlet then oil
                                if (separator.FeedInlet == boundaryConnection)
                                {
                                    injNameCount++;
                                    newConnection.Terminal1.Name = "INLET_" + injNameCount.ToString();
                                }
                                else if (separator.TopOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal1.Name = "GAS_1";
                                }
                                else if (separator.MiddleOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal1.Name = "WATER_1";
                                }
                                else if (separator.BottomOutlet == boundaryConnection)
                                {
                                    newConnection.Terminal1.Name = "OIL_1";
                                }

                            }

                            flowComponent.ConnectionCollection.Connections.Add(newConnection);

                            //Closed connection
                            newConnection = new OlgaConnection();
                            // The closed connection is reversed as well: flowpath first, closed
                            // equipment second.
                            newConnection.GenerateNew(flowpath, _cEquipment);
                            flowComponent.ConnectionCollection.Connections.Add(newConnection);
                        }
                        else
                        {
                            //create connection
                            OlgaConnection newConnection = new OlgaConnection();
                            // Without a node, only the CLOSED end is connected.
                            if (node != null)
                            {
                                // Node first and flowpath second, mirroring the production order.
                                newConnection.GenerateNew(node, flowpath);
                                flowComponent.ConnectionCollection.Connections.Add(newConnection);
                            }

                            newConnection = new OlgaConnection();
                            newConnection.GenerateNew(flowpath, _cEquipment);
                            flowComponent.ConnectionCollection.Connections.Add(newConnection);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Routes the option name to INJOPTION or PRODOPTION; each generateOilModel branch calls it
        /// at most once.
        /// </summary>
        private void CompletionOption(string completionOption, bool isInjection)
        {
            if (isInjection)
                this.InjOption.Values.Add(completionOption);
            else
                this.ProdOption.Values.Add(completionOption);


        }

        /// <summary>
        /// The rate string goes to INJECTIVITY for injectors and PRODI for producers; only the PI
        /// branch calls this.
        /// </summary>
        private void ProductivityIndex(string rate, bool isInjection)
        {
            if (isInjection)
                this.Injectivity.Values.Add(rate);
            else
                this.ProdI.Values.Add(rate);
        }

        /// <summary>
        /// CoefficientA, B and C follow the same routing to the INJ or PROD keyword; callers pass
        /// numbers already formatted with the invariant culture.
        /// </summary>
        private void CoefficientA(string rate, bool isInjection)
        {
            if (isInjection)
                this.AInj.Values.Add(rate);
            else
                this.AProd.Values.Add(rate);
        }

        private void CoefficientB(string rate, bool isInjection)
        {
            if (isInjection)
                this.BInj.Values.Add(rate);
            else
                this.BProd.Values.Add(rate);
        }

        /// <summary>
        /// Written by the back pressure branch with ConstantC and by the Forchheimer branch with
        /// the model's CoefficientA.
        /// </summary>
        private void CoefficientC(string rate, bool isInjection)
        {
            if (isInjection)
                this.CInj.Values.Add(rate);
            else
                this.CProd.Values.Add(rate);
        }
        /// <summary>
        /// Turns one perforation into an OLGA WELL boundary: sets type, tag and label, places it
        /// along the branch, writes completion-model keywords and reservoir conditions, and names
        /// the feed. Values are appended, so calling this twice on the same Well duplicates every
        /// keyword entry.
        /// </summary>
        internal void GenerateFrom(
            Perforation perforation,
            List<OlgaPipe> pipes,
            double totalDepth,
            bool isInjection,
            string wellName)
        {
            UnitManager unit = UnitManager.Instance;
            this.Type = "WELL";
            // Tag and label share the well name and converted perforation name, and only the tag
            // carries the WELL_ prefix: for well W1 the tag starts WELL_W1_ and the label starts
            // W1_.
            string tag = this.Type + "_" + wellName + "_" + ConversionHelper.ConvertToOlga(perforation.Name.TrimEnd(' '));
            this.Tag = tag;
            this.Label.Values.Add(wellName + "_" + ConversionHelper.ConvertToOlga(perforation.Name.TrimEnd(' ')));

            // Without a DownholeLocation no absolute position is written.
            DownholeLocation pos = perforation.Location as DownholeLocation;
            if (pos != null)
            {
                double startMD;
                // Producers measure from the total depth: with totalDepth 3000 and top measured
                // depth 2500 the position is 500. Injectors use the top measured depth directly,
                // 2500 in the same case. Neither value goes through unit conversion.
                if (!isInjection)
                {
                    startMD = totalDepth - pos.TopMeasuredDepth;
                }
                else
                {
                    startMD = pos.TopMeasuredDepth;
                }
                // The invariant culture keeps a dot as decimal separator on any machine locale;
                // every decimal number written in this class is formatted this way.
                this.AbsPosition.Values.Add(startMD.ToString(CultureInfo.InvariantCulture));

            }

            // CompModel must not be null, since calling GetType on a null reference throws.
            Type type = perforation.CompModel.GetType();
            this.generateOilModel(type, perforation, isInjection);

            //Converting Reservoir Pressure
            ResPressure.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            // Unit and DefaultUnit both take the OLGA pressure unit, and the value goes through
            // ConvertTo for the pressure parameter type before formatting.
            ResPressure.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Pressure).ToString();
            ResPressure.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Pressure, perforation.ReservoirPressure).ToString(CultureInfo.InvariantCulture));

            //Converting Reservoir Temperature          
            ResTemperature.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            ResTemperature.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Temperature).ToString();
            ResTemperature.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Temperature, perforation.ReservoirTemperature).ToString(CultureInfo.InvariantCulture));

            //associating the feed
            BlackOilFluid feed = perforation.AssociatedBlackOilFluid;
            // Without an associated fluid, FEEDNAME and FEEDVOLFRACTION stay empty.
            if (feed != null)
            {
                //FeedName
                this.FeedName.Values.Add(feed.Name);

                //FeedVolFraction
                this.FeedVolFraction.Values.Add("1");
            }

            //Add msg of completion for well
            Logger.Write("Converted " + this.Label.Values[0], MessageType.mtInfo);
        }

        /// <summary>
        /// Translates the perforation's completion model into OLGA inflow keywords. The type checks
        /// run in order and the first match handles the model; a model of none of the listed types
        /// writes nothing and logs nothing. Every branch except hydraulic fracture sets a
        /// completion option.
        /// </summary>
        private void generateOilModel(Type oilType, Perforation perforation, bool isInjection)
        {
            #region Local Variables
            UnitManager unit = UnitManager.Instance;
            #endregion
            CompletionModel model = perforation.CompModel;

            #region Productivity Index
            // PI models map to FORCHHEIMER with GAS phase for gas and SINGLEFORCHHEIMER with
            // LIQUID phase otherwise, writing the matching gas or liquid PI through
            // ProductivityIndex.
            if (model is PIModel)
            {
                PIModel _cat = perforation.CompModel as PIModel;
                if (_cat != null)
                {
                    if (_cat.IsGasModel)
                    {
                        this.CompletionOption(ProdType.FORCHHEIMER.ToString(), isInjection);
                        this.Phase.Values.Add(PhaseType.GAS.ToString());

                        //Values must differ
                        this.ExponentN.Values.Add("0.5");

                        this.ProductivityIndex(_cat.GasPI.ToString(CultureInfo.InvariantCulture), isInjection);
                    }
                    else
                    {
                        this.CompletionOption(ProdType.SINGLEFORCHHEIMER.ToString(), isInjection);
                        this.Phase.Values.Add(PhaseType.LIQUID.ToString());

                        //Values must differ
                        this.ExponentN.Values.Add("1");

                        this.ProductivityIndex(_cat.LiquidPI.ToString(CultureInfo.InvariantCulture), isInjection);
                    }
                }
            }

            #endregion
            #region Backpressure Model
            else if (model is BackPressureCompletionModel)
            {
                // The back pressure model's ConstantC becomes coefficient C and its SlopeN the
                // exponent, both without unit conversion and without a phase.
                this.CompletionOption(ProdType.BACKPRESSURE.ToString(), isInjection);
                BackPressureCompletionModel _cat = perforation.CompModel as BackPressureCompletionModel;
                if (_cat != null)
                {
                    this.CoefficientC(_cat.ConstantC.ToString(CultureInfo.InvariantCulture), isInjection);
                    this.ExponentN.Values.Add(_cat.SlopeN.ToString(CultureInfo.InvariantCulture));
                }
            }
            #endregion
            #region Darcy Model
            else if (model is DarcyCompletionModel)
            {

                DarcyCompletionModel _cat = perforation.CompModel as DarcyCompletionModel;
                if (_cat != null)
                {
                    // Gas and liquid differ only in the option and in which rate-dependent skin is
                    // written to SKIND, converted as a length; the remaining keywords are shared.
                    if (_cat.IsGasModel)
                    {
                        this.CompletionOption(ProdType.FORCHHEIMER.ToString(), isInjection);
                        this.SkinD.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                        this.SkinD.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                        this.SkinD.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, _cat.RateDependentGasSkin).ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        this.CompletionOption(ProdType.SINGLEFORCHHEIMER.ToString(), isInjection);
                        this.SkinD.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                        this.SkinD.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                        this.SkinD.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, _cat.RateDependentLiquidSkin).ToString(CultureInfo.InvariantCulture));
                    }
                    // Mechanical skin is written without conversion; thickness, wellbore diameter
                    // and drainage radius are converted as lengths and permeability with the
                    // permeability unit.
                    this.SkinS.Values.Add(_cat.MechanicalSkin.ToString(CultureInfo.InvariantCulture));

                    this.HPay.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    this.HPay.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    this.HPay.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, _cat.ReservoirThickness).ToString(CultureInfo.InvariantCulture));

                    this.KPerm.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Permeability).ToString();
                    this.KPerm.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Permeability).ToString();
                    this.KPerm.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Permeability, _cat.ReservoirPermeability).ToString(CultureInfo.InvariantCulture));

                    this.HoleS.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    this.HoleS.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                    this.HoleS.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, _cat.WellboreDiameter).ToString(CultureInfo.InvariantCulture));

                    // RESEXT is written only when the model uses a drainage radius; otherwise it
                    // stays empty.
                    if (_cat.UseDrainageRadius)
                    {
                        this.ResExt.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                        this.ResExt.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Length).ToString();
                        this.ResExt.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Length, _cat.DrainageRadius).ToString(CultureInfo.InvariantCulture));
                    }
                }

                //Add a message.
                Logger.Write("Converted Darcy Completion Model for Well " + perforation.Name, MessageType.mtInfo);
            }
            #endregion
            #region Fetkovitch Model
            else if (model is FetkovitchEquationModel)
            {
                // Fetkovitch always maps to NORMALIZEDBACKPR. A gas completion writes phase GAS,
                // exponent 0.5 and the absolute open flow potential as QMAX in gas flow rate
                // units; otherwise LIQUID, 1 and liquid flow rate units.
                this.CompletionOption(ProdType.NORMALIZEDBACKPR.ToString(), isInjection);

                FetkovitchEquationModel _cat = perforation.CompModel as FetkovitchEquationModel;
                if (_cat != null)
                {
                    if (_cat.IsGasCompletion)
                    {
                        this.Phase.Values.Add(PhaseType.GAS.ToString());

                        //Values must differ
                        this.ExponentN.Values.Add("0.5");

                        this.QMax.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Gas_Flowrate).ToString();
                        this.QMax.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Gas_Flowrate).ToString();
                        this.QMax.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Gas_Flowrate, _cat.AbsoluteOpenFlowPotential).ToString(CultureInfo.InvariantCulture));

                    }
                    else
                    {
                        this.Phase.Values.Add(PhaseType.LIQUID.ToString());

                        //Values must differ
                        this.ExponentN.Values.Add("1");

                        this.QMax.Unit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Liquid_Flowrate).ToString();
                        this.QMax.DefaultUnit = unit.OlgaUnits.GetUnit(UnitsType.ParameterType.Liquid_Flowrate).ToString();
                        this.QMax.Values.Add(unit.OlgaUnits.ConvertTo(UnitsType.ParameterType.Liquid_Flowrate,_cat.AbsoluteOpenFlowPotential).ToString(CultureInfo.InvariantCulture));
                    }
                }

                //Add a message.
                Logger.Write("Converted Fetkovitch Completion Model for Well " + perforation.Name, MessageType.mtInfo);
            }
            #endregion
            #region Forchheimer Model
            else if (model is ForchheimerCompletionModel)
            {
                // Forchheimer maps its CoefficientF to B and its CoefficientA to C, both
                // unconverted; no phase or exponent is written.
                this.CompletionOption(ProdType.FORCHHEIMER.ToString(), isInjection);

                ForchheimerCompletionModel _cat = perforation.CompModel as ForchheimerCompletionModel;
                if (_cat != null)
                {
                    this.CoefficientB(_cat.CoefficientF.ToString(CultureInfo.InvariantCulture), isInjection);
                    this.CoefficientC(_cat.CoefficientA.ToString(CultureInfo.InvariantCulture), isInjection);
                }

                //Add a message.
                Logger.Write("Converted Forchheimer Completion Model for Well " + perforation.Name, MessageType.mtInfo);
            }
            #endregion
            #region Hydraulic Fracture Model
            else if (model is HydraulicFractureCompletionModel)
            {
                // Only a warning is logged; no option, coefficient or phase is written, so this
                // boundary carries no inflow model keywords.
                Logger.Write("Hydraulic Fracture Completion Model not supported in OLGA", MessageType.mtWarning);
            }
            #endregion
            #region Jones Model
            else if (model is JonesCompletionModel)
            {
                // Jones uses the VOGELS option with A and B from the gas or liquid coefficients
                // and exponent 0.5 or 1; unlike the Darcy, Fetkovitch, Forchheimer and Vogel
                // branches, it logs no completion message.
                this.CompletionOption(ProdType.VOGELS.ToString(), isInjection);

                JonesCompletionModel _cat = perforation.CompModel as JonesCompletionModel;
                if (_cat != null)
                {
                    if (_cat.IsGasModel)
                    {
                        this.Phase.Values.Add(PhaseType.GAS.ToString());

                        this.CoefficientA(_cat.GasCoefficientA.ToString(CultureInfo.InvariantCulture), isInjection);
                        this.CoefficientB(_cat.GasCoefficientB.ToString(CultureInfo.InvariantCulture), isInjection);
                        this.ExponentN.Values.Add("0.5");
                    }
                    else
                    {
                        this.Phase.Values.Add(PhaseType.LIQUID.ToString());

                        this.CoefficientA(_cat.LiquidCoefficientA.ToString(CultureInfo.InvariantCulture), isInjection);
                        this.CoefficientB(_cat.LiquidCoefficientB.ToString(CultureInfo.InvariantCulture), isInjection);
                        this.ExponentN.Values.Add("1");
                    }
                }
            }
            #endregion
            #region Vogel Model
            else if (model is VogelModel)
            {
                // Vogel also maps to VOGELS but writes only phase and QMAX, with the flow rate
                // unit picked from the completion phase, and no coefficients or exponent.
                this.CompletionOption(ProdType.VOGELS.ToString(), isInjection);

                VogelModel _cat = perforation.CompModel as VogelModel;
                if (_cat != null)
                {
                    this.Phase.Values.Add(_cat.IsGasCompletion ? PhaseType.GAS.ToString() : PhaseType.LIQUID.ToString());

                    // AbsoluteOpenFlowPotential is converted with the gas or liquid flow rate unit
                    // depending on the completion phase.
                    UnitsType.ParameterType qType = _cat.IsGasCompletion ? UnitsType.ParameterType.Gas_Flowrate : UnitsType.ParameterType.Liquid_Flowrate;
                    this.QMax.Unit = unit.OlgaUnits.GetUnit(qType).ToString();
                    this.QMax.DefaultUnit = unit.OlgaUnits.GetUnit(qType).ToString();
                    this.QMax.Values.Add(unit.OlgaUnits.ConvertTo(qType, _cat.AbsoluteOpenFlowPotential).ToString(CultureInfo.InvariantCulture));
                }

                //Add a message.
                Logger.Write("Converted Vogel Model for Well " + perforation.Name, MessageType.mtInfo);
            }
            #endregion

        }

        #endregion

        #region Enums
        /// <summary>
        /// Both enums list the same nine names with values 0 to 8; only the names reach the output,
        /// through ToString, and only ProdType is used in this class.
        /// </summary>
        public enum InjType
        {
            LINEAR = 0,
            QUADRATIC = 1,
            SINGLEFORCHHEIMER = 2,
            FORCHHEIMER = 3,
            BACKPRESSURE = 4,
            UNDERSATURATED = 5,
            VOGELS = 6,
            TABULAR = 7,
            NORMALIZEDBACKPR = 8
        }

        public enum ProdType
        {
            LINEAR = 0,
            QUADRATIC = 1,
            SINGLEFORCHHEIMER = 2,
            FORCHHEIMER = 3,
            BACKPRESSURE = 4,
            UNDERSATURATED = 5,
            VOGELS = 6,
            TABULAR = 7,
            NORMALIZEDBACKPR = 8
        }
        #endregion
    }
}

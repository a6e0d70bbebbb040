namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// Represents all equipments existing in the network, flowlines and well strings.
    /// </summary>
    [Serializable]
    [Description(@"")]
    [ExcludeFromCodeCoverage]
    public abstract partial class Equipment : NamedItem, IHasModelContext, IHasSurfaceLocation, IEquipment
    {
        /// <summary>
        /// List of Types that takes LocalConstraint
        /// </summary>
        private static readonly IEnumerable<Type> SupportedEqTypesforLocalConstraint = new List<Type> { typeof(WellHead), typeof(Flowline), typeof(Sink) };

        /// <summary>
        /// Static member dictionary of attributes to the types allowed to chase them.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> AttributeModifyPrivileges = new Dictionary<string, ICollection<Type>>
        {
            {WELL_STRING, new HashSet<Type> {typeof(WorkspaceDataRoot), typeof(Model), typeof(Network), typeof(WellHead), typeof(Borehole), typeof(WellString)}},
            {NETWORK, new HashSet<Type> {typeof(WorkspaceDataRoot), typeof(Model), typeof(Network)}},
            {WELL, new HashSet<Type> {typeof(WorkspaceDataRoot), typeof(Model)}},
            {MODEL, new HashSet<Type> {typeof(WorkspaceDataRoot), typeof(Model)}},
            {WORKSPACE_DATA_ROOT, new HashSet<Type> {typeof(WorkspaceDataRoot), typeof(Model)}},
            {BOUNDARY_NODE, new HashSet<Type> {typeof(WorkspaceDataRoot), typeof(Model)}}
        };

        /// <summary>
        /// Static member dictionary of attributes with explicit writing rules.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> AttributeModifyWritingPrivileges = new Dictionary<string, ICollection<Type>>
        {
            {NAME, null},
            {DATE, null},
            {OPERATION_MODE, null}
        };

        /// <summary>
        /// Initializes the equipment and subscribes to location changes when the feature is enabled.
        /// </summary>
        /// <param name="isCreate">Whether the object is being created.</param>
        /// <param name="isClone">Whether the object is being cloned.</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            if (Model.PwiAsNeededFeature)
            {
                Location.Changed += OnLocationChanged;
            }
        }

        private void OnLocationChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (WellString == null)
            {
                return;
            }

            if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null)
            {
                return;
            }

            WorkspaceDataRoot.Current.Model.WellPropertyChanged(WellString.Borehole.WellHead);
        }

        /// <summary>
        /// Gets the depth of the equipment location.
        /// </summary>
        public double Depth
        {
            get
            {
                return Location == null ? double.NaN : Location.Depth;
            }
        }

        /// <summary>
        /// Gets a value indicating whether equipment supports local constraint.
        /// </summary>
        public bool SupportsLocalConstraintItem
        {
            get
            {
                return SupportedEqTypesforLocalConstraint.Contains(GetType());
            }
        }

        /// <summary>
        /// Gets all connections from this equipment.
        /// </summary>
        /// <returns>An <see cref="IEnumerable{Connection}"/> of connections.</returns>
        public IEnumerable<Connection> GetConnections()
        {
            return ConnectionsFrom.Concat(ConnectionsTo);
        }

        /// <summary>
        /// Gets all connections from this equipment connected to a specified port.
        /// </summary>
        /// <param name="port">Connecion port of this equipment.</param>
        /// <returns>All connections from this equipment connected to a specified port</returns>
        public IEnumerable<Connection> GetConnections(int port)
        {
            return GetConnectionsWhere((x, y) => x == port);
        }

        /// <summary>
        /// Gets all connections from this equipment connected to a port that matches a given predicate.
        /// </summary>
        /// <param name="predicate">Predicate acting on equipment port of connections to this equipment.</param>
        /// <returns>All connections from this equipment connected to a port matching the predicate.</returns>
        public IEnumerable<Connection> GetConnectionsWhere(Func<int, ConnectionPoint, bool> predicate)
        {
            return ConnectionsFrom.Where(x => predicate(x.StartPort, new ConnectionPoint(x.EndEquipment, x.EndPort)))
                         .Concat(ConnectionsTo.Where(x => predicate(x.EndPort, new ConnectionPoint(x.StartEquipment, x.StartPort))));
        }

        /// <summary>
        /// Gets all equipment connected to this one, and the port they're connected to.
        /// </summary>
        /// <returns>All equipment connected to this one, and the port they're connected to.</returns>
        public IEnumerable<Tuple<Equipment, int>> GetConnectedEquipment()
        {
            return GetConnectedEquipmentWhere((x, y) => true);
        }

        /// <summary>
        /// Gets all equipment connected to a specified port of this equipment, and the port they're connected to.
        /// </summary>
        /// <param name="port">Connecion port of this equipment.</param>
        /// <returns>All equipment connected to a given port of this equipment, and the port they're connected to.</returns>
        public IEnumerable<Tuple<Equipment, int>> GetConnectedEquipment(int port)
        {
            return GetConnectedEquipmentWhere((x, y) => x == port);
        }

        /// <summary>
        /// Gets all equipment connected to a port of this equipment which matches a given predicate, and the port they're connected to.
        /// </summary>
        /// <param name="predicate">Predicate acting on equipment port of connections to this equipment.</param>
        /// <returns>All equipment connected to a port of this equipment which matches the predicate, and the port they're connected to.</returns>
        public IEnumerable<Tuple<Equipment, int>> GetConnectedEquipmentWhere(Func<int, int, bool> predicate)
        {
            return ConnectionsFrom.Where(x => predicate(x.StartPort, x.EndPort))
                         .Select(x => new Tuple<Equipment, int>(x.EndEquipment, x.EndPort))
                         .Concat(ConnectionsTo.Where(x => predicate(x.EndPort, x.StartPort))
                                   .Select(x => new Tuple<Equipment, int>(x.StartEquipment, x.StartPort)));
        }

        /// <summary>
        /// Gets the inlet port for this equipment.
        /// </summary>
        public virtual int InletPort
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the outlet port for this equipment.
        /// </summary>
        public virtual int OutletPort
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the ports that this equipment has.
        /// </summary>
        public virtual IEnumerable<int> Ports
        {
            get
            {
                if (MaximumIncomingConnections >= 0 && MaximumOutgoingConnections >= 0)
                {
                    return Enumerable.Range(0, MaximumIncomingConnections + MaximumOutgoingConnections);
                }

                return Enumerable.Empty<int>();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the equipment has a direction associated with it.
        /// </summary>
        /// <remarks>If it is not specified, the direction will be deduced from the equipment location.</remarks>
        public virtual bool HasDirection
        {
            get { return true; }
        }

        /// <summary>
        /// Finds the inner branch making sure to take into account branches that have 2 or more equipment.
        /// </summary>
        /// <param name="singleBranchMode">single branch mode</param>
        /// <returns>List of all equipment connected to this, terminating when there is a connection to more than 1 node.</returns>
        public IEnumerable<Equipment> FindInnerBranch(bool singleBranchMode = false)
        {
            Connection connection = null;
            List<Connection> connectionList = null;
            List<Equipment> nodeList = null;

            IEnumerable<Connection> connections = GetConnections();
            IEnumerator<Connection> enumerator = connections.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return new[] { this }; // 1a: the equipment has no connections - get out
            }

            connection = enumerator.Current;
            FindOuterBranch(connection, out nodeList, out connectionList);

            if (enumerator.MoveNext())
            {
                if (nodeList.Count > 1)
                {
                    // 1a: This equipment had 2 or more connections - follow the branch back to correct direction and recreate the branch lists
                    nodeList.Last().FindOuterBranch(connectionList.Last(), out nodeList, out connectionList);
                }
                else
                {
                    // 1a: This equipment had single connections - the branch list is correct
                    FindOuterBranch(enumerator.Current, out nodeList, out connectionList);
                }
            }

            if (enumerator.MoveNext())
            {
                return new[] { this }; // One final sanity check to make sure that 1 node only has 2 connections - unlikely to hit
            }

            var innerBranches = nodeList.First().FindInnerBranches(connectionList.First(), singleBranchMode).ToList();
            return innerBranches.Any() ? innerBranches.First().Nodes : Enumerable.Empty<Equipment>();                               // Found a single branch
        }

        /// <summary>
        /// Recursively finds all connected inner branches of this equipment
        /// </summary>
        /// <param name="singleBranchMode">single branch mode</param>
        /// <returns>An <see cref="IEnumerable{Branch}"/> of all branches connected to this <see cref="Equipment"/></returns>
        public IEnumerable<Branch> FindInnerBranches(bool singleBranchMode = false)
        {
            return GetConnections().SelectMany(x => FindInnerBranches(x, singleBranchMode));
        }

        private IEnumerable<Branch> FindInnerBranches(Connection connection, bool singleBranchMode)
        {
            Equipment terminalNode;
            Connection terminalConnection;
            return FindInnerBranches(connection, singleBranchMode, out terminalNode, out terminalConnection, false);
        }

        /// <summary>
        /// Recursively finds all connected inner single equipment branches of this equipment
        /// </summary>
        /// <param name="singleBranchMode">single branch mode</param>
        /// <returns>An <see cref="IEnumerable{Branch}"/> of all branches connected to this <see cref="Equipment"/></returns>
        public IEnumerable<Branch> FindInnerSingleEquipmentBranches(bool singleBranchMode = false)
        {
            return GetConnections().SelectMany(x => FindInnerSingleEquipmentBranches(x, singleBranchMode));
        }

        private IEnumerable<Branch> FindInnerSingleEquipmentBranches(Connection connection, bool singleBranchMode)
        {
            Equipment terminalNode;
            Connection terminalConnection;
            return FindInnerBranches(connection, singleBranchMode, out terminalNode, out terminalConnection, true);
        }

        /// <summary>
        /// Recursively finds all connected inner branches of this <see cref="Equipment"/>, but excludes single branches.
        /// </summary>
        /// <param name="connection">Initial branch to start path exploration</param>
        /// <param name="singleBranchMode">single branch mode</param>
        /// <param name="terminalNode">The node terminating branching.</param>
        /// <param name="terminalConnection">The connection to the node terminating branching.</param>
        /// <param name="singleEquipmentBranching">single equipment branching</param>
        /// <returns>An <see cref="IEnumerable{Branch}"/> of all branches connected to this <see cref="Equipment"/></returns>
        public IEnumerable<Branch> FindInnerBranches(
            Connection connection,
            bool singleBranchMode,
            out Equipment terminalNode,
            out Connection terminalConnection,
            bool singleEquipmentBranching)
        {
            if (connection.StartEquipment != this && connection.EndEquipment != this)
            {
                throw new ArgumentException(Strings.EquipmentDoesntBelongToConnection, Strings.connection);
            }

            List<Equipment> nodes;
            List<Connection> connections;

            FindOuterBranch(connection, out nodes, out connections);
            if (connections.Count <= 1 && nodes.Count <= 1)
            {
                terminalNode = NullFacade;
                terminalConnection = null;
                return new List<Branch>();
            }

            terminalNode = nodes[nodes.Count - 1];
            terminalConnection = connections[connections.Count - 1];

            if (!singleBranchMode && terminalNode.IsNodeUpstreamOf(this))
            {
                // Reached a junction where the nodes and connections follow in reverse order to what is expected - so reverse them
                nodes.Reverse();
                connections.Reverse();
            }

            return Branch.FindBranches(nodes, connections, singleBranchMode, singleEquipmentBranching);
        }

        /// <summary>
        /// Finds the outer branch making sure to take into account branches that have 2 or more equipment.
        /// </summary>
        /// <param name="connection">Initial connection to explore</param>
        /// <param name="nodeList">Nodes found along paths extending from the initial connection to the end of the branch</param>
        /// <param name="connectionList">Connections found along paths extending from the initial connection to the end of the branch</param>
        public void FindOuterBranch(Connection connection, out List<Equipment> nodeList, out List<Connection> connectionList)
        {
            var node = this;
            nodeList = new List<Equipment>();
            connectionList = new List<Connection>();

            nodeList.Add(node);
            while (connection != null && (node = GetNextEquipment(node, connection)) != null)
            {
                if (node == this)
                {
                    // Found nodes connected in a loop that eventually join back to the initial node - get out before we get into an infinite loop
                    break;
                }

                nodeList.Add(node);
                connectionList.Add(connection);
                connection = GetNextConnection(node, connection);
            }

            // Make sure that there's always a valid connection to find the end of the branch
            if (connection != null && connectionList.Count == 0)
            {
                connectionList.Add(connection);
            }
        }

        /// <summary>
        /// Get the actual parent model of the equipment
        /// </summary>
        public virtual Model ParentModel
        {
            get
            {
                WellHead wellHead = WellString != null ? WellString.Borehole.WellHead : null;
                if (wellHead != null)
                {
                    if (wellHead.Network != null)
                    {
                        return wellHead.Network.Model;
                    }

                    return wellHead.Model;
                }

                return Network.Model;
            }
        }

        /// <summary>
        /// Gets the chasing technique of the named attribute from the privilege rules.
        /// </summary>
        /// <param name="propertyName"> name of attribute to test against a lockdown configuration
        /// </param>
        /// <param name="cloningContext"> cloning context
        /// </param>
        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            return this.GetChasingTechniqueFromRules(propertyName, cloningContext, AttributeModifyPrivileges, AttributeModifyWritingPrivileges);
        }

        /// <summary>
        /// Returns whether the downhole equipment name already exists within the borehole
        /// </summary>
        public bool DownholeEquipmentNameAlreadyExists(string name)
        {
            var wellhead = this.WellString.Borehole.WellHead;
            var type = this.GetType();
            var equipmentList = wellhead.DefaultBorehole.WellStrings
                .SelectMany(i => i.DownholeEquipment)
                .Where(t => t.GetType() == type);
            return equipmentList.Any(g => string.Equals(g.Name, name, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Gets the maximum incoming connections that this equipment can take.
        /// </summary>
        public virtual int MaximumIncomingConnections
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the maximum outgoing connections that this equipment can take.
        /// </summary>
        public virtual int MaximumOutgoingConnections
        {
            get { return 1; }
        }

        /// <summary>
        /// Handles equipment property change events: creates local constraints and boundary conditions when the network changes
        /// and a score request setpoint is set, and renames boundary conditions when the name changes.
        /// </summary>
        /// <param name="sender">The object that raised the event. This should be an equipment.</param>
        /// <param name="e">The event data containing information about modified properties of the equipment.</param>
        protected void OnEquipmentPropertyChange(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Any(x => x == NETWORK))
            {
                if (((EquipmentSeabedImpl)Impl).GetRootPart(EntityCreateOption.Read).Get(SCORE_REQUEST_SETPOINT) != DBNull.Value)
                {
                    if (!IsItATemplate)
                    {
                        CreateLocalConstraint();
                    }

                    if (!IsItATemplate && IsBoundary)
                    {
                        CreateBoundaryConditions();
                    }
                }
            }
            else if (e.PropertyNames.Any(x => x == NAME) && IsBoundary)
            {
                UpdateBoundaryConditionName();
            }
        }

        /// <summary>
        /// Gets a value which represents whether the equipment is a template equipment.
        /// </summary>
        protected virtual bool IsItATemplate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is boundary type make sure to override this property when need to create boundary condition.
        /// </summary>
        protected virtual bool IsBoundary
        {
            get { return false; }
        }

        /// <summary>
        /// Creates the local constraint.
        /// </summary>
        /// <remarks>
        /// Only supported for WellHead, Flowline and Sink. Only well optimizer operation has local constraint.
        /// </remarks>
        protected void CreateLocalConstraint()
        {
            // If equipment doesn't support local constraint then get out.
            if (!SupportsLocalConstraintItem)
            {
                return;
            }

            var transaction = HostingUtil.CheckTransaction();

            if (Network.Model == null)
            {
                return;
            }

            using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
            {
                // only the well optimizer operations have local constraints
                var operations = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<WellOptimizerOperation>(
                    DataSource,
                    new WellOptimizerOperationAccessor.QueryCriteria { Model = Network.Model });

                if (operations.Count <= 0)
                {
                    return;
                }

                OperationAccessor.GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>())
                          .PrimeRelationship(operations, Operation.BOUNDARY_CONDITIONS, null);

                OperationAccessor.PrimeBoundaryConditions(operations);

                foreach (var operation in operations.Where(g => g.LocalConstraints.All(i => i.BoundaryNode != this)))
                {
                    operation.CreateLocalConstraintItem(this);
                }
            }
        }

        /// <summary>
        /// Creates the boundary conditions
        /// </summary>
        protected void CreateBoundaryConditions()
        {
            var supportedOperations = new HashSet<Type> { typeof(NetworkSimOperation), typeof(WellOptimizerOperation) };
            var transaction = HostingUtil.CheckTransaction();
            if (Network.Model != null)
            {
                using (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.StartPriming())
                {
                    var operations = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<Operation>(DataSource, new OperationAccessor.QueryCriteria { Model = Network.Model });
                    if (operations.Count > 0)
                    {
                        OperationAccessor.PrimeBoundaryConditions(operations);

                        foreach (var operation in operations.Where(x => supportedOperations.Contains(x.GetType()) && !x.NoBoundaryNode && x.BoundaryConditions.All(y => y.BoundaryNode != this)))
                        {
                            CreateBoundaryCondition(operation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create new boundary condition for a one operation
        /// </summary>
        protected virtual void CreateBoundaryCondition(Operation operation)
        {
        }

        /// <summary>
        /// Gets boundaries associated with this equipment
        /// </summary>
        /// <returns>Associated boundaries</returns>
        protected virtual IEnumerable<Equipment> GetAssociatedBoundaries()
        {
            yield return this;
        }

        /// <summary>
        /// Gets boundary conditions associated with this equipment
        /// </summary>
        /// <returns>Associated boundary conditions</returns>
        protected IEnumerable<BoundaryPair> GetAssociatedBoundaryConditions()
        {
            var oCrit = new BoundaryPairAccessor.QueryCriteria { BoundaryNode = new QueryConstraint<NamedItem>(GetAssociatedBoundaries()) };
            return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<BoundaryPair>(DataSource, oCrit);
        }

        /// <summary>
        /// Updates the boundary condition name.
        /// </summary>
        protected virtual void UpdateBoundaryConditionName()
        {
            var transaction = HostingUtil.CheckTransaction();
            var boundaries = GetAssociatedBoundaryConditions();
            foreach (var boundary in boundaries)
            {
                transaction.Lock(boundary);
                boundary.Name = Name;
            }
        }

        /// <summary>
        /// Finds the next equipment along an extending path of a given connection.
        /// </summary>
        /// <param name="node">Node defining a vertex on the branch</param>
        /// <param name="connection">Outgoing connection defining an edge on the branch</param>
        /// <returns>The next Equipment on the branch beginning from the vertex node.</returns>
        public static Equipment GetNextEquipment(Equipment node, Connection connection)
        {
            return node == connection.StartEquipment ? connection.EndEquipment : connection.StartEquipment;
        }

        /// <summary>
        /// Finds the next connection along an extending path from a given equipment.
        /// </summary>
        /// <param name="node">Node defining a vertex on the branch</param>
        /// <param name="connection">Outgoing connection defining an edge on the branch</param>
        /// <returns>The next Connection along the branch extending from the vertex node. Returns null if there isn't a unique next connection.</returns>
        public static Connection GetNextConnection(Equipment node, Connection connection)
        {
            Connection nextConnection = null;
            IEnumerator<Connection> enumerator = node.GetConnections().Where(x => x != connection && x.StartEquipment != x.EndEquipment).GetEnumerator();
            if (enumerator.MoveNext())
            {
                // DTS 1978475 - Unless our edge could be future changed  to the ThreePhase separator port (which cannot be known as 3-phase separator may have inactive time period), this algorithem will not paint correctly
                if (!(node is ThreePhaseSeparator && node.IsActive))
                {
                    nextConnection = enumerator.Current;

                    if (enumerator.MoveNext())
                    {
                        nextConnection = null;
                    }
                }
            }

            return nextConnection;
        }

        private bool IsNodeUpstreamOf(Equipment node2)
        {
            if (GetNodeOrder() < node2.GetNodeOrder())
            {
                return true;
            }
            else if (GetNodeOrder() > node2.GetNodeOrder())
            {
                return false;
            }

            return Id < node2.Id;
        }

        private int GetNodeOrder()
        {
            if (this is WellHead)
            {
                return 0; // Wells are upstream
            }
            else if (this is Source)
            {
                return 1; // Downstream of wells
            }
            else if (this is Sink)
            {
                return 2; // Further downstream
            }

            return 3; // Downstream from everything
        }

        internal Equipment(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal Equipment(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        private IImplEquipment Impl
        {
            get { return (IImplEquipment)Implementation; }
        }

        private Equipment NullFacade
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Equipment>((IDomainObjectImpl)null); }
        }

        /// <summary>
        /// Gets the implementation interface type.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplEquipment); }
        }

        /// <summary>
        /// Gets or sets the equipment location.
        /// </summary>
        [Description(@"")]
        public EquipmentLocation Location
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<EquipmentLocation>(Impl.Location);
            }

            set
            {
                Util.WriteAccess(this);
                Impl.Location = (IImplEquipmentLocation)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Gets or sets the network holding the equipment.
        /// </summary>
        [Description(@"")]
        public Network Network
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<Network>(Impl.Network);
            }

            set
            {
                Util.WriteAccess(this);
                Impl.Network = (IImplNetwork)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Gets or sets the well string holding the equipment.
        /// </summary>
        [Description(@"")]
        public WellString WellString
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<WellString>(Impl.WellString);
            }

            set
            {
                Util.WriteAccess(this);
                Impl.WellString = (IImplWellString)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(WELL_STRING, me => (me as Equipment).WellString);
            dict.Add(LOCATION, me => (me as Equipment).Location);
            dict.Add(NETWORK, me => (me as Equipment).Network);
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[WELL_STRING] = (me, value) => { (me as Equipment).WellString = (WellString)value; };
            dict[LOCATION] = (me, value) => { (me as Equipment).Location = (EquipmentLocation)value; };
            dict[NETWORK] = (me, value) => { (me as Equipment).Network = (Network)value; };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            var other = o as Equipment;
            if (o != null && ReferenceEquals(other, null))
            {
                return false;
            }

            return this == other;
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        public static bool operator !=(Equipment equipment1, Equipment equipment2)
        {
            return !(equipment1 == equipment2);
        }

        public static bool operator ==(Equipment equipment1, Equipment equipment2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(equipment1, equipment2);
        }
    }
}

/*
 * Models a pipe between a start equipment and an end equipment, each with a port number, as a
 * facade over an IImplConnection implementation object. Getters turn implementation references
 * into facades through FacadeAccessor.Host.Admin. Setters first call Util.WriteAccess, then turn
 * facades back into implementation objects. Reverse swaps this connection's own two ends inside a
 * transaction, while Swap exchanges the places of its two equipments in a chain by also rewriting
 * the single neighbouring connection at each side. String-keyed getter and setter dictionaries and
 * two chasing-technique maps expose the same properties to generic data and cloning code.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Connection is a representation of a pipe connecting two <see cref="Equipment"/> objects.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("StartEquipment = {StartEquipment} EndEquipment= {EndEquipment}")]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class Connection : ModelItem, IConnection
    {
        /// <summary>
        /// Framework rules passed first to GetChasingTechniqueFromRules; its four keys are the same
        /// resolved keys GetAttributeValue uses for EndEquipment, Network, StartEquipment and
        /// Measurements, each mapped to the same three owner types.
        /// </summary>
        private static readonly Dictionary<string, ICollection<Type>> _connectionFrameworkTechniqueMap = new Dictionary<string, ICollection<Type>>
        {
            { StringResolver.Resolve("", 61309), new HashSet<Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(Network) } },
            { StringResolver.Resolve("", 62833), new HashSet<Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(Network) } },
            { StringResolver.Resolve("", 58853), new HashSet<Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(Network) } },
            { StringResolver.Resolve("", 45057), new HashSet<Type> { typeof(WorkspaceDataRoot), typeof(Model), typeof(Network) } }
        };

        /// <summary>
        /// Connection-specific rules passed second to GetChasingTechniqueFromRules; only the
        /// EndEquipment and StartEquipment keys appear here, each mapped to Connection itself.
        /// </summary>
        private static readonly Dictionary<string, ICollection<Type>> _specificTechniqueMap = new Dictionary<string, ICollection<Type>>
        {
            { StringResolver.Resolve("", 61309), new HashSet<Type> { typeof(Connection) } },
            { StringResolver.Resolve("", 58853), new HashSet<Type> { typeof(Connection) } }
        };

        /// <summary>
        /// Cached measurement collection; OnUncache sets it back to null.
        /// </summary>
        private IDomainObjectCollection<MeasurementPoint> _measurements;

        /// <summary>
        /// Passes a null accessor to the base, for callers that have no facade accessor.
        /// </summary>
        internal Connection(IDomainObjectImpl domainObjectImpl)
            : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        internal Connection(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Every property below reads and writes through this cast, so an Implementation that is
        /// not an IImplConnection makes each access throw InvalidCastException.
        /// </summary>
        private IImplConnection ImplConnection
        {
            get { return (IImplConnection)Implementation; }
        }

        /// <summary>
        /// Gets the implementation interface type of a connection.
        /// </summary>
        public static Type InterfaceType
        {
            get { return typeof(IImplConnection); }
        }

        /// <summary>
        /// Gets or sets the equipment at the end of the connection.
        /// </summary>
        [Description("")]
        public Equipment EndEquipment
        {
            get
            {
                // Converts the stored implementation reference to its facade on each read, so no
                // facade is kept in this class.
                return FacadeAccessor.Host.Admin.ToFacade<Equipment>(ImplConnection.EndEquipment);
            }
            set
            {
                // Write access is requested before the implementation is touched, so the change
                // happens under the data layer's write rules.
                Util.WriteAccess(this);
                // The facade value is mapped back to its implementation object and cast to
                // IImplEquipment before it is stored.
                ImplConnection.EndEquipment = (IImplEquipment)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Gets or sets the port used at the end equipment.
        /// </summary>
        [Description("")]
        public int EndPort
        {
            get
            {
                // Ports are plain integers kept on the implementation with no conversion; Swap
                // treats -1 as a port that is not set.
                return ImplConnection.EndPort;
            }
            set
            {
                Util.WriteAccess(this);
                ImplConnection.EndPort = value;
            }
        }

        /// <summary>
        /// Gets or sets the network holding the connection.
        /// </summary>
        [Description("")]
        public Network Network
        {
            get
            {
                // Same facade conversion as the equipment properties, but for the owning network.
                return FacadeAccessor.Host.Admin.ToFacade<Network>(ImplConnection.Network);
            }
            set
            {
                Util.WriteAccess(this);
                ImplConnection.Network = (IImplNetwork)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Gets the null connection.
        /// </summary>
        public virtual Connection NullObject
        {
            get
            {
                // Asks the facade layer for the facade that stands for a null implementation
                // object.
                return FacadeAccessor.Host.Admin.ToFacade<Connection>((IDomainObjectImpl)null);
            }
        }

        /// <summary>
        /// Gets or sets the equipment at the start of the connection.
        /// </summary>
        [Description("")]
        public Equipment StartEquipment
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<Equipment>(ImplConnection.StartEquipment);
            }
            set
            {
                Util.WriteAccess(this);
                ImplConnection.StartEquipment = (IImplEquipment)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Gets or sets the port used at the start equipment.
        /// </summary>
        [Description("")]
        public int StartPort
        {
            get
            {
                return ImplConnection.StartPort;
            }
            set
            {
                Util.WriteAccess(this);
                ImplConnection.StartPort = value;
            }
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        /// <param name="isCreate">Indicates trus is a new instance and nor buit from snapshot</param>
        /// <param name="isClone">Indicates if it is created from a clone.</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Adds nothing to the base initialization.
            base.Initialize(isCreate, isClone);
        }

        /// <summary>
        /// Indicates whether this connection can be reversed
        /// Note : sinks without any outgoing connection might work but are really not supported
        /// </summary>
        public bool CanReverse()
        {
            // Reversing is refused when it would put a sink at the start of the pipe.
            if (this.EndEquipment is Sink)
                return false;

            // An injection wellhead at the end may not become the start.
            if (this.EndEquipment is WellHead && (this.EndEquipment as WellHead).IsInjection)
                return false;

            // A source at the start may not become the end.
            if (this.StartEquipment is Source)
                return false;

            // A production wellhead (IsInjection false) at the start may not become the end; for
            // example, a producing WellHead feeding a separator returns false, while an injection
            // WellHead at the start passes this check.
            if (this.StartEquipment is WellHead && !(this.StartEquipment as WellHead).IsInjection)
                return false;

            return true;
        }

        /// <summary>
        ///   Inverts the end and start of a connection.
        /// </summary>
        public void Reverse()
        {
            // When reversal is not allowed the method returns without any change and without
            // reporting it.
            if (!CanReverse())
                return;

            // Both ends are captured before any write, because assigning StartEquipment first
            // would otherwise lose the value needed for the new end.
            var savedStart = new ConnectionPoint(this.StartEquipment, this.StartPort);
            var savedEnd = new ConnectionPoint(this.EndEquipment, this.EndPort);

            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // The connection is locked in the transaction before its four properties are
                // rewritten, and Commit runs only after all of them are set.
                txn.Lock(this);

                this.StartEquipment = savedEnd.Equipment;
                this.StartPort = savedEnd.Port;

                this.EndEquipment = savedStart.Equipment;
                this.EndPort = savedStart.Port;

                txn.Commit();
            }
        }

        /// <summary>
        /// Inverts connections of start and end equipments.
        /// </summary>
        public bool Swap()
        {
            // The returned transaction is the one used below to lock the neighbouring connections
            // that Swap also rewrites.
            var transaction = HostingUtil.WriteAccess(this, true);

            // Both ends must exist; otherwise Swap returns false with nothing changed.
            if (StartEquipment == null || EndEquipment == null)
            {
                return false;
            }

            var savedStart = new ConnectionPoint(StartEquipment, StartPort);
            var savedEnd = new ConnectionPoint(EndEquipment, EndPort);

            // Neighbours are the other connections attached to each equipment, with this
            // connection left out.
            var startConnection = StartEquipment.GetConnections().Where(t => t != this).ToList();
            var endConnection = EndEquipment.GetConnections().Where(t => t != this).ToList();

            // Swapping needs a simple chain with at most one neighbour on each side, such as
            // A-S-E-B; an equipment with two or more other connections makes Swap return false
            // before any write.
            if (startConnection.Count > 1 || endConnection.Count > 1)
            {
                return false;
            }

            // Start equipment S has no other connection, so the chain is S-E-B and becomes E-S-B.
            // S then needs exactly one free port besides StartPort to face E, and E must have a
            // neighbour. With no neighbour on either side, this branch returns false.
            if (!startConnection.Any())
            {
                // A port counts as free when it differs from StartPort; when StartPort is -1 every
                // port counts, so S must then list exactly one port.
                List<int> availableStart = StartEquipment.Ports.Where(t => t != StartPort || StartPort == -1).ToList();
                if (availableStart.Count != 1 || !endConnection.Any())
                {
                    return false;
                }
                // Single cannot throw here, because both counts were checked to be one.
                var startPort = availableStart.Single(); var endConnectionHelper = endConnection.Single();
                ConnectionPoint helperConnectionPoint;
                // The neighbour may point either way, so the branch picks whichever of its ends
                // touches EndEquipment, saves that point, and moves that end onto S at S's old
                // port.
                if (endConnectionHelper.StartEquipment == EndEquipment)
                {
                    helperConnectionPoint = new ConnectionPoint(endConnectionHelper.StartEquipment, endConnectionHelper.StartPort);
                    transaction.Lock(endConnectionHelper);
                    endConnectionHelper.StartEquipment = savedStart.Equipment;
                    endConnectionHelper.StartPort = savedStart.Port;
                }
                else
                {
                    helperConnectionPoint = new ConnectionPoint(endConnectionHelper.EndEquipment, endConnectionHelper.EndPort);
                    transaction.Lock(endConnectionHelper);
                    endConnectionHelper.EndEquipment = savedStart.Equipment;
                    endConnectionHelper.EndPort = savedStart.Port;
                }

                // This connection now starts where E met B, and ends at S's remaining free port.
                // For example, with S ports {0,1} and StartPort 0, the result is E-(port 1)S and
                // S(port 0)-B.
                StartEquipment = helperConnectionPoint.Equipment;
                StartPort = helperConnectionPoint.Port;

                EndEquipment = savedStart.Equipment;
                EndPort = startPort;

                return true;
            }
            // Mirror case: E has no other connection, so the chain A-S-E becomes A-E-S, and E
            // needs exactly one free port besides EndPort.
            if (!endConnection.Any())
            {
                var availableEnd = EndEquipment.Ports.Where(g => g != EndPort || EndPort == -1).ToList();
                if (availableEnd.Count != 1)
                {
                    return false;
                }
                var endPort = availableEnd.Single(); var startConnectionHelper = startConnection.Single();
                ConnectionPoint helperConnectionPoint;
                // Chooses the end of the start-side neighbour that touches S, saves it, and moves
                // it onto E at E's old EndPort.
                if (startConnectionHelper.EndEquipment == StartEquipment)
                {
                    helperConnectionPoint = new ConnectionPoint(startConnectionHelper.EndEquipment, startConnectionHelper.EndPort);
                    transaction.Lock(startConnectionHelper);
                    startConnectionHelper.EndEquipment = savedEnd.Equipment;
                    startConnectionHelper.EndPort = savedEnd.Port;
                }
                else
                {
                    helperConnectionPoint = new ConnectionPoint(startConnectionHelper.StartEquipment, startConnectionHelper.StartPort);
                    transaction.Lock(startConnectionHelper);
                    startConnectionHelper.StartEquipment = savedEnd.Equipment;
                    startConnectionHelper.StartPort = savedEnd.Port;
                }

                // This connection now leaves E from its other free port and ends at the port S had
                // used toward A.
                StartEquipment = savedEnd.Equipment;
                StartPort = endPort;

                EndEquipment = helperConnectionPoint.Equipment;
                EndPort = helperConnectionPoint.Port;

                return true;
            }

            // Both sides have exactly one neighbour (A-S-E-B), so both neighbours are rewritten
            // and the chain becomes A-E-S-B.
            var startConnectionHelper1 = startConnection.Single();
            var endConnectionHelper1 = endConnection.Single();

            ConnectionPoint helperConnectionPointB;
            // The A-side neighbour's end that touched S is saved as the new end point of this
            // connection, then moved onto E at E's old EndPort.
            if (startConnectionHelper1.EndEquipment == StartEquipment)
            {
                helperConnectionPointB = new ConnectionPoint(startConnectionHelper1.EndEquipment, startConnectionHelper1.EndPort);
                transaction.Lock(startConnectionHelper1);
                startConnectionHelper1.EndEquipment = savedEnd.Equipment;
                startConnectionHelper1.EndPort = savedEnd.Port;
            }
            else
            {
                helperConnectionPointB = new ConnectionPoint(startConnectionHelper1.StartEquipment, startConnectionHelper1.StartPort);
                transaction.Lock(startConnectionHelper1);
                startConnectionHelper1.StartEquipment = savedEnd.Equipment;
                startConnectionHelper1.StartPort = savedEnd.Port;
            }

            ConnectionPoint helperConnectionPointA;
            // The B-side neighbour's end that touched E is saved as the new start point of this
            // connection, then moved onto S at S's old StartPort.
            if (endConnectionHelper1.StartEquipment == EndEquipment)
            {
                helperConnectionPointA = new ConnectionPoint(endConnectionHelper1.StartEquipment, endConnectionHelper1.StartPort);
                transaction.Lock(endConnectionHelper1);
                endConnectionHelper1.StartEquipment = savedStart.Equipment;
                endConnectionHelper1.StartPort = savedStart.Port;
            }
            else
            {
                helperConnectionPointA = new ConnectionPoint(endConnectionHelper1.EndEquipment, endConnectionHelper1.EndPort);
                transaction.Lock(endConnectionHelper1);
                endConnectionHelper1.EndEquipment = savedStart.Equipment;
                endConnectionHelper1.EndPort = savedStart.Port;
            }

            // This connection is reattached from E, at E's former port toward B, to S, at S's
            // former port toward A. S and E each end up using the ports their old neighbours had
            // used.
            StartEquipment = helperConnectionPointA.Equipment;
            StartPort = helperConnectionPointA.Port;

            EndEquipment = helperConnectionPointB.Equipment;
            EndPort = helperConnectionPointB.Port;
            return true;
        }

        /// <summary>
        ///  A connector is neither a flowline link nor an import link
        /// </summary>
        public bool IsLink
        {
            get
            {
                // A connection counts here when IsGood holds and neither end is a Flowline; a
                // missing end is treated as not being a Flowline.
                return IsGood && !(StartEquipment != null && StartEquipment is Flowline) && !(EndEquipment != null && EndEquipment is Flowline);
            }
        }

        /// <summary>
        /// Indicates what are the Equipment beginning and ending the connection.
        /// </summary>
        public IEnumerable<Equipment> Equipments
        {
            // Lazy iterator that yields zero, one or two items and skips null ends; the ends are
            // read when enumeration runs, not when the property is read.
            get
            {
                if (StartEquipment != null)
                {
                    yield return StartEquipment;
                }
                if (EndEquipment != null)
                {
                    yield return EndEquipment;
                }
            }
        }

        /// <summary>
        /// Gets the collection of connections where Equipment is the upstream properly.
        /// </summary>
        /// <param name="equipment">The Equipment upstream property.</param>
        /// <returns>Collection of connections.</returns>
        public static IEnumerable<Connection> GetConnectionsFrom(Equipment equipment)
        {
            // Both arguments are checked before ConnectionsFrom is read; an equipment with no
            // DataSource is rejected with ArgumentException.
            if (equipment == null)
            {
                throw new ArgumentNullException("equipment");
            }

            if (equipment.DataSource == null)
            {
                throw new ArgumentException("Equipment is disconnected from data source.", "equipment");
            }

            return equipment.ConnectionsFrom;
        }

        /// <summary>
        /// Gets the collection of connections where Equipment is the downstream properly.
        /// </summary>
        /// <param name="equipment">The Equipment downstream property.</param>
        /// <returns>Collection of connections.</returns>
        public static IEnumerable<Connection> GetConnectionsTo(Equipment equipment)
        {
            // Same checks as GetConnectionsFrom, but it returns the equipment's ConnectionsTo.
            if (equipment == null)
            {
                throw new ArgumentNullException("equipment");
            }

            if (equipment.DataSource == null)
            {
                throw new ArgumentException("Equipment is disconnected from data source.", "equipment");
            }

            return equipment.ConnectionsTo;
        }

        /// <summary>
        /// Gets the collection of connections that connect the two given equipments.
        /// Note that the order between the equipments is not taken into account.
        /// In others words, this method returns the common connections of the given equipments.
        /// </summary>
        /// <param name="first">The first equipment.</param>
        /// <param name="second">The second equipment.</param>
        /// <returns>The collection of connections between first and second parameters.</returns>
        public static IEnumerable<Connection> GetConnectionsBetween(Equipment first, Equipment second)
        {
            // Intersect uses this class's Equals and GetHashCode. It returns each shared
            // connection once, in the order of the first equipment's list, whatever direction the
            // pipe runs.
            return first.GetConnections().Intersect(second.GetConnections());
        }

        /// <summary>
        /// Gets the technique to use in order to chase the given property.
        /// </summary>
        /// <param name="propertyName">The name of the property <see cref="DomainObjectBase"/> instance.</param>
        /// <param name="cloningContext">The cloning context.</param>
        /// <returns>
        /// The technique to use in order to chase the given property.
        /// - Inherit The property value is copied from the other instance.
        /// - Copy A copy of the other property value is copied.
        /// - Chase The value is chased (Value, referenced object, referenced list of objects).
        /// </returns>
        public override ChasingTechnique GetChasingTechnique(string propertyName, object cloningContext)
        {
            // Delegates to the base rule lookup with the framework map first and the
            // connection-specific map second.
            return GetChasingTechniqueFromRules(propertyName, cloningContext, _connectionFrameworkTechniqueMap, _specificTechniqueMap);
        }

        /// <summary>
        /// Provides a <see cref="NodalMeasurementPoint"/> initialized with a <see cref="ConnectionPoint"/>, silently.
        /// </summary>
        /// <param name="name">Name of nodal point to create.</param>
        public NodalMeasurementPoint CreateNodalPoint(string name)
        {
            // A blank or whitespace name is replaced by a unique generated name taken from the
            // model's existing names, which dereferences Network and Network.Model.
            if (string.IsNullOrWhiteSpace(name))
            {
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.ModelItemType_NodalPoint_SN, this.Network.Model.GetExistingNames());
            }
            // Write access on this connection is requested before the new point is created and
            // attached.
            Util.WriteAccess(this, false);
            // The point is created in this connection's own DataSource and then bound to this
            // connection as its ConnectionPoint.
            NodalMeasurementPoint nodal = Infrastructure.Toolkit.Common.FacadeAccessor.Create<NodalMeasurementPoint>(DataSource);
            nodal.ConnectionPoint = this;
            // Names are trimmed, so one given with padding is stored without it.
            nodal.Name = name.Trim();
            return nodal;
        }

        /// <summary>
        /// Provides a <see cref="Gauge"/> initialized with a <see cref="ConnectionPoint"/>, silently.
        /// </summary>
        /// <param name="name">Name of gauge to create.</param>
        public Gauge CreateGauge(string name)
        {
            // Same steps as CreateNodalPoint, except that Util.WriteAccess is not called on this
            // connection first.
            if (string.IsNullOrWhiteSpace(name))
            {
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.ModelItemType_NodalPoint_SN, this.Network.Model.GetExistingNames());
            }
            Gauge nodal = Infrastructure.Toolkit.Common.FacadeAccessor.Create<Gauge>(DataSource);
            nodal.ConnectionPoint = this;
            nodal.Name = name.Trim();
            return nodal;
        }

        /// <summary>
        /// Reconnnect current connection to the given separator (given as a parameter)
        /// </summary>
        public void ReconnectToSeparatorOutlet(Equipment separator, int port)
        {
            // Only the port changes, and only on the side that touches separator; the start side
            // wins if both ends are that equipment, and an equipment on neither end leaves the
            // connection unchanged.
            if (this.StartEquipment == separator)
            {
                this.StartPort = port;
            }
            else if (this.EndEquipment == separator)
            {
                this.EndPort = port;
            }
        }

        /// <summary>
        /// Connections are involved in validation
        /// </summary>
        public override bool IsValidationContextItem()
        {
            // Always true, so connections always take part in validation.
            return true;
        }

        internal override string GetValidationPath()
        {
            // Validation results for connections are filed under the connector-link resource
            // string.
            return CoreResourceStrings.Validation_ConnectorLink;
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Each getter casts the generic item back to Connection. Add is used here, so these
            // keys must not already be in the dictionary when this runs.
            dict.Add(StringResolver.Resolve("", 51556), me => (me as Connection).StartPort);
            dict.Add(StringResolver.Resolve("", 49880), me => (me as Connection).EndPort);
            dict.Add(StringResolver.Resolve("", 62833), me => (me as Connection).Network);
            dict.Add(StringResolver.Resolve("", 61309), me => (me as Connection).EndEquipment);
            dict.Add(StringResolver.Resolve("", 58853), me => (me as Connection).StartEquipment);
            dict.Add(StringResolver.Resolve("", 45057), me => (me as Connection).Measurements);
            // The DurableId entry is guarded because an earlier caller may already have added it.
            if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
            {
                dict.Add(StringResolver.Resolve("", 63954), me => (me as Connection).DurableId);
            }
            // Base entries are added after this class's own entries.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            // After the base uncaching runs, the cached measurement collection is dropped.
            base.OnUncache();
            _measurements = null;
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The indexer overwrites any existing entry. The casts throw when the value has the
            // wrong type, and for ports when it is null.
            dict[StringResolver.Resolve("", 51556)] = (me, value) => (me as Connection).StartPort = (int)value;
            dict[StringResolver.Resolve("", 49880)] = (me, value) => (me as Connection).EndPort = (int)value;
            dict[StringResolver.Resolve("", 62833)] = (me, value) => (me as Connection).Network = (Network)value;
            dict[StringResolver.Resolve("", 61309)] = (me, value) => (me as Connection).EndEquipment = (Equipment)value;
            dict[StringResolver.Resolve("", 58853)] = (me, value) => (me as Connection).StartEquipment = (Equipment)value;
            // No setters are registered for Measurements or DurableId, so this dictionary cannot
            // assign them.
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // A non-null object that is not a Connection is never equal; a null or Connection
            // argument falls through to the == helper.
            Connection connection = o as Connection;
            if (o != null && ReferenceEquals(connection, null))
            {
                return false;
            }
            return this == connection;
        }

        public override int GetHashCode()
        {
            // Hashes on DurableId, which the HashSet and Intersect calls in this class rely on
            // together with Equals.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(Connection connection1, Connection connection2)
        {
            // Defined as the negation of ==, so both operators always agree.
            return !(connection1 == connection2);
        }

        public static bool operator ==(Connection connection1, Connection connection2)
        {
            // The shared helper defines equality for all operator, Equals and Intersect
            // comparisons of connections.
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Connection>(connection1, connection2);
        }

#pragma warning disable 1591
        /// <summary>
        /// Argument holder for creating a connection; it carries only a Name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ConnectionCreateArgs : ICreateArgs
        {
            #region "Attributes"

            private string m_Name;

            #endregion

            #region "Properties"

            public string Name
            {
                get { return this.m_Name; }
                set { this.m_Name = value; }
            }

            #endregion
        }
#pragma warning restore 1591
    }
}

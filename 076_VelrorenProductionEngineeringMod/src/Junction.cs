using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using System.Data;
using System.Linq;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{   /// <summary>
     /// Junctions are used to connect and split flows between pipeline networks.
     /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class Junction : Equipment, IOperationContext, IHasModelContext, IJunction
    {
        /// <summary>
        /// Gets a list of all entities that could be cleared.
        /// </summary>
        /// <returns>
        ///  All Entities that can be removed.
        /// </returns>
        public OperationContextInfo GetOperationContextInfo()
        {
            Model model = WorkspaceDataRoot.Current.Model;
            return model != null
                ? new OperationContextInfo(model.Operations.Where(z => z != null && z.Context == this))
                : null;
        }

        /// <summary>
        /// Delete all data related to delete category on the object.
        /// </summary>
        /// <param name="info">Information about objects</param>
        public void DeleteOperationContextData(OperationContextInfo info)
        {
            if (info is null)
            {
                return;
            }

            IDomainObjectHost host = NuSystem.GetService<IDomainObjectHost>();

            foreach (TaskExecution taskExecution in info.TaskExecutions.ToList())
            {
                DataHelper.LockForWrite(taskExecution);
                TaskExecutionAccessor.GetFacadeAccessor(host).Delete(taskExecution);
            }
            foreach (Operation operation in info.Operations.ToList())
            {
                DataHelper.LockForWrite(operation);
                FacadeAccessor.Delete<Operation>(operation);
            }
            foreach (MeasurementPoint measurementPoint in info.MeasurementPoints.ToList())
            {
                DataHelper.LockForWrite(measurementPoint);
                MeasurementPointAccessor.GetFacadeAccessor(host).Delete(measurementPoint);
            }
        }
        public override bool IsValidationContextItem() => true;

        public override IList<IOverrideFluidSource> GetIOverrideFluidSources() =>
            TreatAsSource && SimpleSource != null ? [SimpleSource] : [.. Enumerable.Empty<IOverrideFluidSource>()];
        internal override string GetValidationPath() => Validators.JunctionGroupValidationScopeProvider.GetDefaultPath(this);

        /// <summary>
        /// Get the maximum number of incoming connections for this equipment's type when connected in a network.
        /// </summary>
        public override int MaximumIncomingConnections => -1;

        /// <summary>
        /// Get the maximum number of outgoing connections for this equipment's type when connected in a network.
        /// </summary>
        public override int MaximumOutgoingConnections => -1;

        /// <summary>
        /// Get the port through which data flows into this equipment.
        /// </summary>
        /// <remarks>-1 if there are multiple input ports.</remarks>
        public override int InletPort => -1;

        /// <summary>
        /// Get the port through which data flows out of this equipment.
        /// </summary>
        /// <remarks>-1 if there are multiple output ports.</remarks>
        public override int OutletPort => -1;

        private static readonly int[] s_ports = [-1];
        /// <summary>
        /// Gets the sequence of valid connection ports for this item.
        /// </summary>
        public override IEnumerable<int> Ports => s_ports;
        public override bool HasDirection => false;
        public override Model ParentModel => Network != null ? Network.Model : null;

        /// <summary>
        /// Constructor to wrap a domain object
        /// </summary>
        /// <param name="domainObjectImpl"> The domain object to wrap</param>
        internal Junction(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

        /// <summary>
        /// Constructor to wrap a domain object
        /// </summary>
        /// <param name="domainObjectImpl"> The domain object to wrap</param>
        internal Junction(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) { }

        private IImplJunction Instance { get { return (IImplJunction)Implementation; } }
        /// <summary>
        /// This method simply gets the domain type that is wrapped
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplJunction); } }
        /// <summary>
        /// Create parameters specific to providing an attribute name value pair for a new instance
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class JunctionCreateArgs: ICreateArgs                                                                 
        {                                                                                                               
            private string m_Name;                                                                                      
                                                                                                                        
            /// <summary>                                                                                               
            /// Name element of the attribute-name/value pair used to initialize a property                             
            /// </summary>                                                                                              
            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        /// <summary>
        /// Gets the null object of this type.
        /// </summary>
        public virtual Junction NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Junction>(null); }
        }
        /// <summary>
        /// This is a boundary or constraint where the flow starts from along with pressure/fluid, etc.
        /// </summary>
        [Description("")]
        public Source SimpleSource
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<Source>(Instance.SimpleSource);
            }
            set
            {
                Util.WriteAccess(this);
                Instance.SimpleSource = (IImplSource)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Treat As Source
        /// </summary>
        [Description("Treat As Source")]
        public bool TreatAsSource
        {
            get { return Instance.TreatAsSource; }
            set
            {
                Util.WriteAccess(this);
                Instance.TreatAsSource = value;
            }
        }

        /// <summary>
        /// Sets <see cref="TreatAsSource"/>; a junction turned into a source gets its own <see cref="SimpleSource"/>
        /// (the source's configuration) when it has none yet. Turning it back keeps that source for later.
        /// </summary>
        public void SetTreatAsSourceWithConfiguration(bool treatAsSource)
        {
            TreatAsSource = treatAsSource;
            if (treatAsSource && SimpleSource == null)
            {
                var source = Infrastructure.Toolkit.Common.FacadeAccessor.Create<Source>(DataSource);
                source.Name = Name + Properties.CoreStrings.SuffixSimpleSource;
                SimpleSource = source;
            }
        }

        /// <summary>
        /// Called to fill a dictionary up with anonymous methods taking no parameter and returning
        /// the value of the property. Can not be used with property that have more complex types
        /// than primitives. There is a standardized member named DurableId that can be used to
        /// retrieve, indirectly, the identifier part of a durable identifier.
        /// </summary>

        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("TreatAsSource", (object me) => (me as Junction).TreatAsSource);
            dict.Add("SimpleSource", (object me) => (me as Junction).SimpleSource);
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", (object me) => (me as OdtDomainObjectBase).DurableId);
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Called after the object has been uncached. Reset all cached data.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Called to fill a dictionary up with anonymous methods taking the value as the only
        /// parameter and not returning any. Can not be used with property that have more complex
        /// types than primitives.
        /// </summary>

        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            dict["TreatAsSource"] = (object me, object value) => (me as Junction).TreatAsSource = (Boolean)value;
            dict["SimpleSource"] = (object me, object value) => (me as Junction).SimpleSource = (Source)value;
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Compares the specified <paramref name="o"/> with this <see cref="Junction"/>.
        /// </summary>
        /// <param name="o">The <paramref name="o"/> to compare with this <see cref="Junction"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <paramref name="o"/> equals this <see cref="Junction"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object o)
        {
            Junction junction = o as Junction;
            if (null != o && null == (object)junction)
            {
                return false;
            }

            return (this == junction);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }

        /// <summary>
        ///Determines whether the specified <paramref name="junction1"/> is not equal to the specified <paramref name="junction2"/>.		
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified <paramref name="junction1"/> is not equal to the specified <paramref name="junction2"/>; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(Junction junction1, Junction junction2)
        {
            return !(junction1 == junction2);
        }

        /// <summary>
        /// Determines whether the specified <paramref name="junction1"/> is equal to the specified <paramref name="junction2"/>.		
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified <paramref name="junction1"/> is equal to the specified <paramref name="junction2"/>; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(Junction junction1, Junction junction2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Junction>(junction1, junction2);
        }
    } // End class Junction
} // End namespace Velroren.Production.Engineering.Model.StandardDomain

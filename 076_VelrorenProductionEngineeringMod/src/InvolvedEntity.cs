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
using System.IO;
using System.Linq;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Linq;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{   /// <summary>
     /// An entity involved in a result or a task execution, identified by its type and id.
     /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class InvolvedEntity : OdtDictionaryBase, IDomainObject, INuIdentifiable, IInvolvedEntity
    {
        /// <summary>
        /// Resolve an involved entity.
        /// </summary>
        /// <typeparam name="T">Type of the resolved object.</typeparam>
        /// <param name="dataSource">Optional datasource that is used to find actual object. </param>
        /// <returns>Null object if nothing was found, otherwise the actual object.</returns>
        public T Resolve<T>(INuDataSource dataSource) where T : class, IDomainObject
        {
            T resolvedItem = null;

            if (dataSource != null && !string.IsNullOrEmpty(this.EntityId))
            {
                if (this.EntityId.StartsWith(Constants.PseudoIdEntryPrefix))
                {
                    resolvedItem = FacadeAccessor.Resolve<T>(new DurableId(dataSource.Id, this.EntityId));
                }
                else
                {
                    Type modelitemType;
                    if (s_entityMapLookup.TryGetValue(this.EntityType, out modelitemType))
                    {
                        if (modelitemType != null)
                        {
                            NamedItemAccessor.QueryCriteria searchCriteria = (NamedItemAccessor.QueryCriteria)FacadeAccessor.CreateQueryCriteria(modelitemType);
                            searchCriteria.Name = this.EntityId;
                            IList<IDomainObject> queryResultObjects = FacadeAccessor.Query(modelitemType, dataSource, searchCriteria);
                            resolvedItem = queryResultObjects.OfType<T>().FirstOrDefault();
                        }
                    }
                }
            }

            return resolvedItem ?? (T)FacadeAccessor.NullObject;
        }

        /// Mapping from EntityType to ModelItem Type.
        static readonly Dictionary<string, Type> s_entityMapLookup = 
            new Dictionary<string, Type>()
            {                
                { "Flowline", typeof(Flowline) },
                { "Separator", typeof(TwoPhaseSeparator) },
                { "Compressor", typeof(Compressor) },
                { SimpleDomainNames.Choke, typeof(Choke) },
                { Constants.PseudoMenuType, null }
            };

        /// <summary>
        /// Create parameters specific to providing an attribute name value pair for a new instance
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class InvolvedEntityCreateArgs: ICreateArgs                                                                 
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
        internal InvolvedEntity(IDomainObjectImpl domainObjectImpl) : base(null,domainObjectImpl) { }

        /// <summary>
        /// Constructor to wrap a domain object
        /// </summary>
        /// <param name="domainObjectImpl"> The domain object to wrap</param>
        internal InvolvedEntity(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) { }

        private IImplInvolvedEntity Instance { get { return (IImplInvolvedEntity)Implementation; } }
        IFacadeAccessor IDomainObject.FacadeAccessor
        {
            get { return FacadeAccessor; }
        }
        IDomainObjectImpl IDomainObject.Implementation
        {
            get { return Implementation; }
            set { Implementation = value; }
        }
        /// <summary>
        /// This method simply gets the domain type that is wrapped
        /// </summary>
        public static Type InterfaceType { get { return typeof(IImplInvolvedEntity); } }
        /// <summary>
        /// Description of data
        /// </summary>
        [Description("")]
        public System.IO.Stream EntityData
        {
            get { return Instance.EntityData; }
        }
        /// <summary>
        /// Description of data
        /// </summary>
        [Description("")]
        public string EntityId
        {
            get { return Instance.EntityId; }
            set
            {
                Util.WriteAccess(this); 
                Instance.EntityId = value;
            }
        }
        /// <summary>
        /// Description of data
        /// </summary>
        [Description("")]
        public string EntityType
        {
            get { return Instance.EntityType; }
            set
            {
                Util.WriteAccess(this); 
                Instance.EntityType = value;
            }
        }
        /// <summary>
        /// Unique identifier for this entity.
        /// </summary>
        [Description("Unique identifier for this entity.")]
        [UnitMeasurement("No_Unit")]
        public Int32 Id
        {
            get { return Instance.Id; }
            set
            {
                Util.WriteAccess(this); 
                Instance.Id = value;
            }
        }
        /// <summary>
        /// Date the entity was created in the repository
        /// </summary>
        [Description("Date the entity was created in the repository")]
        [UnitMeasurement("NA")]
        public DateTime InsertDate
        {
            get { return Instance.InsertDate; }
            set
            {
                Util.WriteAccess(this); 
                Instance.InsertDate = value;
            }
        }
        /// <summary>
        /// The name of the user responsible for the creation of this entity in the repository.
        /// </summary>
        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        [UnitMeasurement("NA")]
        public string InsertUser
        {
            get { return Instance.InsertUser; }
            set
            {
                Util.WriteAccess(this); 
                Instance.InsertUser = value;
            }
        }
        /// <summary>
        /// Gets the null object of this type.
        /// </summary>
        public virtual InvolvedEntity NullObject
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<InvolvedEntity>(null); }
        }
        /// <summary>
        /// Reference to the result that is associated with this involved entity.
        /// </summary>
        [Description("")]
        public Result Result
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<Result>(Instance.Result);
            }
            set
            {
                Util.WriteAccess(this);
                Instance.Result = (IImplResult)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Reference to the taskExecution that is associated with this involved entity.
        /// </summary>
        [Description("")]
        public TaskExecution TaskExecution
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<TaskExecution>(Instance.TaskExecution);
            }
            set
            {
                Util.WriteAccess(this);
                Instance.TaskExecution = (IImplTaskExecution)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        /// <summary>
        /// Date of the most-recent modification to the entity.
        /// </summary>
        [Description("Date of the most-recent modification to the entity.")]
        [UnitMeasurement("NA")]
        public DateTime UpdateDate
        {
            get { return Instance.UpdateDate; }
            set
            {
                Util.WriteAccess(this); 
                Instance.UpdateDate = value;
            }
        }
        /// <summary>
        /// The name of the user responsible for the last modification to this entity.
        /// </summary>
        [Description("The name of the user responsible for the last modification to this entity.")]
        [UnitMeasurement("NA")]
        public string UpdateUser
        {
            get { return Instance.UpdateUser; }
            set
            {
                Util.WriteAccess(this); 
                Instance.UpdateUser = value;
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
            dict.Add("Id", (object me) => (me as InvolvedEntity).Id);
            dict.Add("InsertUser", (object me) => (me as InvolvedEntity).InsertUser);
            dict.Add("InsertDate", (object me) => (me as InvolvedEntity).InsertDate);
            dict.Add("UpdateUser", (object me) => (me as InvolvedEntity).UpdateUser);
            dict.Add("UpdateDate", (object me) => (me as InvolvedEntity).UpdateDate);
            dict.Add("EntityType", (object me) => (me as InvolvedEntity).EntityType);
            dict.Add("EntityId", (object me) => (me as InvolvedEntity).EntityId);
            dict.Add("EntityData", (object me) => (me as InvolvedEntity).EntityData);
            dict.Add("Result", (object me) => (me as InvolvedEntity).Result);
            dict.Add("TaskExecution", (object me) => (me as InvolvedEntity).TaskExecution);
            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", (object me) => (me as OdtDomainObjectBase).DurableId);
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
            dict["Id"] = (object me, object value) => (me as InvolvedEntity).Id = (Int32)value;
            dict["InsertUser"] = (object me, object value) => (me as InvolvedEntity).InsertUser = (string)value;
            dict["InsertDate"] = (object me, object value) => (me as InvolvedEntity).InsertDate = (DateTime)value;
            dict["UpdateUser"] = (object me, object value) => (me as InvolvedEntity).UpdateUser = (string)value;
            dict["UpdateDate"] = (object me, object value) => (me as InvolvedEntity).UpdateDate = (DateTime)value;
            dict["EntityType"] = (object me, object value) => (me as InvolvedEntity).EntityType = (string)value;
            dict["EntityId"] = (object me, object value) => (me as InvolvedEntity).EntityId = (string)value;
            dict["Result"] = (object me, object value) => (me as InvolvedEntity).Result = (Result)value;
            dict["TaskExecution"] = (object me, object value) => (me as InvolvedEntity).TaskExecution = (TaskExecution)value;
        }

        /// <summary>
        /// Compares the specified <paramref name="o"/> with this <see cref="InvolvedEntity"/>.
        /// </summary>
        /// <param name="o">The <paramref name="o"/> to compare with this <see cref="InvolvedEntity"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <paramref name="o"/> equals this <see cref="InvolvedEntity"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object o)
        {
            InvolvedEntity involvedEntity = o as InvolvedEntity;
            if (null != o && null == (object)involvedEntity)
            {
                return false;
            }

            return (this == involvedEntity);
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
        ///Determines whether the specified <paramref name="involvedEntity1"/> is not equal to the specified <paramref name="involvedEntity2"/>.		
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified <paramref name="involvedEntity1"/> is not equal to the specified <paramref name="involvedEntity2"/>; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(InvolvedEntity involvedEntity1, InvolvedEntity involvedEntity2)
        {
            return !(involvedEntity1 == involvedEntity2);
        }

        /// <summary>
        /// Determines whether the specified <paramref name="involvedEntity1"/> is equal to the specified <paramref name="involvedEntity2"/>.		
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified <paramref name="involvedEntity1"/> is equal to the specified <paramref name="involvedEntity2"/>; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(InvolvedEntity involvedEntity1, InvolvedEntity involvedEntity2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<InvolvedEntity>(involvedEntity1, involvedEntity2);
        }
    } // End class InvolvedEntity
} // End namespace Velroren.Production.Engineering.Model.StandardDomain

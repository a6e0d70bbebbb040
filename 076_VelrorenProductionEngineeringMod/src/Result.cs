/*
 * Result is a facade whose state lives in an implementation object, reached through Implementation
 * and cast to IImplResult. Every property getter reads from that object, and every setter calls
 * Util.WriteAccess(this) before it writes. GetScalarItems, GetBinaryItems and GetTabularItems each
 * wrap their criteria in a ResultQueryFilter. They walk the ResultItems entries of one subtype in
 * order until the filter says to stop. GetAttributeValue and SetAttributeValue register delegates
 * keyed by attribute name, so the dictionary base type can read and write attributes by string.
 * OnUncache drops the cached collection fields, equality goes through a helper, and hashing uses
 * DurableId.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// This is a generic data-transport illustration.  The contained ResultItems
    /// can be either 'scalar' values or 'tabular'.  Individual ResultItems have an
    /// attribute which specifies which 'type' of value is contained.  And even scalars
    /// may have 'unstructured' data.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay()}")]
    [Description("")]
    [Serializable]
    [ExcludeFromCodeCoverage]
    public partial class Result : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable
#region Codegen Class Declaration

	, IResult 
#endregion

    {
        #region VirtualMemory


        /// <summary>
        /// Calls the criteria overload with a freshly constructed QueryCriteria, so the result is
        /// whatever ResultQueryFilter accepts for criteria left at their defaults.
        /// </summary>
        public System.Collections.Generic.List<ScalarDataItem> GetScalarItems()
        {
            return GetScalarItems(new UnstructureDataItemAccessor.QueryCriteria());
        }



        // this is for when you are debugging and hover over a DataItem
        // otherwise you just see the type in parentheses like "(Velroren.Production.Engineering.Model.StandardDomain.Result)"
        public string DebuggerDisplay()
        {
            // Each value is read through Impl on every call; in C# string concatenation a null
            // Name, ResultType, Description or Comments appears as an empty segment rather than
            // throwing.
            return "{Name=" + Name + ", ResultType=" + ResultType + ", Description=" + Description + ", Comments=" + Comments;
        }


        /// <summary>
        /// Returns, in collection order, the scalar items the filter accepts, stopping early when
        /// the filter reports a short circuit.
        /// </summary>
        public System.Collections.Generic.List<ScalarDataItem> GetScalarItems(UnstructureDataItemAccessor.QueryCriteria scalarCriteria)
        {
            var orItems = new System.Collections.Generic.List<ScalarDataItem>();

            // Only the second constructor slot, the scalar criteria, is filled, so this filter is
            // used only for scalar matching here.
            ResultQueryFilter filter = new ResultQueryFilter(null, scalarCriteria, null, null);
            // OfType skips entries that are not ScalarDataItem, including null entries, so binary
            // and tabular items never reach the filter.
            foreach (ScalarDataItem di in this.ResultItems.OfType<ScalarDataItem>())
            {
                bool bShortCircuit;
                // The filter sees the item's name, type, dictionary key and description, and sets
                // bShortCircuit as a separate output from the match result.
                bool bAdd = filter.MatchScalar(di.Name, di.ItemType, di.DictionaryKey, di.Description, out bShortCircuit);
                if (bAdd)
                {
                    orItems.Add(di);
                }
                // The stop flag is checked after the add, so an item that both matches and stops
                // is still returned. With items A, B, C where A fails and B matches and
                // short-circuits, the result is [B] and C is never examined.
                if (bShortCircuit)
                {
                    break;
                }
            }
            return orItems;
        }


        /// <summary>
        /// Same walk as GetScalarItems, but over BinaryDataItem entries; binary items are matched
        /// with MatchScalar and the same scalar criteria type.
        /// </summary>
        public System.Collections.Generic.List<BinaryDataItem> GetBinaryItems(UnstructureDataItemAccessor.QueryCriteria scalarCriteria)
        {
            var orItems = new System.Collections.Generic.List<BinaryDataItem>();

            ResultQueryFilter filter = new ResultQueryFilter(null, scalarCriteria, null, null);
            // Binary items are selected by their runtime type, so an item appears here only if it
            // is a BinaryDataItem.
            foreach (BinaryDataItem di in this.ResultItems.OfType<BinaryDataItem>())
            {
                bool bShortCircuit;
                bool bAdd = filter.MatchScalar(di.Name, di.ItemType, di.DictionaryKey, di.Description, out bShortCircuit);
                if (bAdd)
                {
                    orItems.Add(di);
                }
                if (bShortCircuit)
                {
                    break;
                }
            }
            return orItems;
        }


        /// <summary>
        /// Collects the tabular items the filter accepts, in collection order, stopping early when
        /// the filter reports a short circuit.
        /// </summary>
        public System.Collections.Generic.List<TabularDataItem> GetTabularItems(TabularDataItemAccessor.QueryCriteria tableCriteria, ArrayDimensionAccessor.QueryCriteria vectorCriteria) 
        {
            var orItems = new System.Collections.Generic.List<TabularDataItem>();

            // Both table and vector criteria go to the filter, but MatchTable below receives only
            // the item's name and type.
            ResultQueryFilter filter = new ResultQueryFilter(null, null, tableCriteria, vectorCriteria);
            foreach (TabularDataItem di in this.ResultItems.OfType<TabularDataItem>())
            {
                bool bShortCircuit;
                // Unlike scalar matching, no dictionary key or description is passed for tabular
                // items.
                bool bAdd = filter.MatchTable(di.Name, di.ItemType, out bShortCircuit);
                if (bAdd)
                {
                    orItems.Add(di);
                }
                // Checked after the add, so a matching item that triggers the stop is included in
                // the returned list.
                if (bShortCircuit)
                {
                    break;
                }
            }
            return orItems;
        }


        #endregion

        #region Implementation Constructors


        /// <summary>
        /// Binds the facade to its accessor and the implementation object that holds all of its
        /// attribute state.
        /// </summary>
        internal Result(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// The cast on null selects the base constructor overload that takes an IFacadeAccessor.
        /// </summary>
        internal Result(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor)null, domainObjectImpl)
        {
        }

        #endregion

        // The set of attributes is declared by the dictionary, however the owning class
        // may supply convenient properties to access those attributes.  The properties 
        // defined in this partial extend those defined in the base dictionary-d type.
        #region Properties

        private IImplResult Impl
        {
            get
            {
                // Cast on every access. A non-null implementation of another type throws
                // InvalidCastException, and a null one yields null, so the member access that
                // follows throws NullReferenceException.
                return (IImplResult)this.Implementation;
            }
        }


        #region Interface members

        /// <summary>
        /// Explicit interface member that exposes the class's FacadeAccessor to callers holding an
        /// IDomainObject.
        /// </summary>
        global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject.FacadeAccessor
        {
            get
            {
                return this.FacadeAccessor;
            }
        }


        /// <summary>
        /// Explicit interface member that reads and replaces the same Implementation that Impl
        /// casts, so a new value here changes what every property returns.
        /// </summary>
        global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject.Implementation
        {
            get
            {
                return this.Implementation;
            }
            set
            {
                this.Implementation = (global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)value;
            }
        }

        #endregion

        
        /// <summary>
        /// Static, so callers can get the implementation contract type without an instance.
        /// </summary>
        public static System.Type InterfaceType
        {
            get
            {
                return typeof(IImplResult);
            }
        }

        [Description("")]
        public System.IO.Stream BulkData
        {
            // Read-only, so no WriteAccess check applies; the stream comes straight from the
            // implementation object.
            get
            {
                return Impl.BulkData;
            }
        }

        [Description("")]
        public string Comments
        {
            get
            {
                return Impl.Comments;
            }
            set
            {
                // WriteAccess runs before the assignment, so if it throws, the implementation
                // value stays unchanged; the same order holds in every setter below.
                Util.WriteAccess(this);
                Impl.Comments = value;
            }
        }

        [Description("")]
        public string ContentType
        {
            get
            {
                return Impl.ContentType;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.ContentType = value;
            }
        }

        [Description("")]
        public string Description
        {
            get
            {
                return Impl.Description;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.Description = value;
            }
        }

        [Description("")]
        public System.DateTime EndTime
        {
            get
            {
                return Impl.EndTime;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.EndTime = value;
            }
        }

        [Description("")]
        public bool HasSpotReport
        {
            get
            {
                return Impl.HasSpotReport;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.HasSpotReport = value;
            }
        }

        /// <summary>
        /// Unique identifier for this entity.
        /// </summary>
        [UnitMeasurement("No_Unit")]
        [Description("Unique identifier for this entity.")]
        public int Id
        {
            get
            {
                return Impl.Id;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.Id = value;
            }
        }

        /// <summary>
        /// Date the entity was created in the repository
        /// </summary>
        [UnitMeasurement("NA")]
        [Description("Date the entity was created in the repository")]
        public System.DateTime InsertDate
        {
            get
            {
                return Impl.InsertDate;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.InsertDate = value;
            }
        }

        /// <summary>
        /// The name of the user responsible for the creation of this entity in the repository.
        /// </summary>
        [UnitMeasurement("NA")]
        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        public string InsertUser
        {
            get
            {
                return Impl.InsertUser;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.InsertUser = value;
            }
        }

        [Description("Name")]
        public string Name
        {
            get
            {
                return Impl.Name;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.Name = value;
            }
        }

        /// <summary>
        /// Null Object Pattern for this type.
        /// </summary>
        public virtual Result NullObject
        {
            get
            {
                // Asks the host admin to build a Result facade over a null implementation. It goes
                // through FacadeAccessor.Host, so it depends on the accessor given at
                // construction.
                return this.FacadeAccessor.Host.Admin.ToFacade<Result>((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)null);
            }
        }

        [Description("")]
        public string ResultType
        {
            get
            {
                return Impl.ResultType;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.ResultType = value;
            }
        }

        [Description("")]
        public System.DateTime StartTime
        {
            get
            {
                return Impl.StartTime;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.StartTime = value;
            }
        }

        [Description("")]
        public TaskExecution TaskExecution
        {
            get
            {
                // Each read wraps the implementation's TaskExecution in a facade through the host
                // admin.
                return this.FacadeAccessor.Host.Admin.ToFacade<TaskExecution>(Impl.TaskExecution);
            }
            set
            {
                Util.WriteAccess(this);
                // The facade is converted back to its implementation object, and the cast throws
                // InvalidCastException if that object is not an IImplTaskExecution.
                Impl.TaskExecution = (IImplTaskExecution)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Date of the most-recent modification to the entity.
        /// </summary>
        [UnitMeasurement("NA")]
        [Description("Date of the most-recent modification to the entity.")]
        public System.DateTime UpdateDate
        {
            get
            {
                return Impl.UpdateDate;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.UpdateDate = value;
            }
        }

        /// <summary>
        /// The name of the user responsible for the last modification to this entity.
        /// </summary>
        [UnitMeasurement("NA")]
        [Description("The name of the user responsible for the last modification to this entity.")]
        public string UpdateUser
        {
            get
            {
                return Impl.UpdateUser;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.UpdateUser = value;
            }
        }

        #endregion

        #region Equality

        public static bool operator !=(Result result1, Result result2)
        {
            // Defined as the negation of ==, so both operators always agree.
            return !(result1 == result2);
        }

        public static bool operator ==(Result result1, Result result2)
        {
            // Comparison is left to OperatorEqualEqualHelper, which also decides how nulls on
            // either side are handled.
            return OperatorEqualEqualHelper<Result>(result1, result2);
        }

        #endregion

        /// <summary>
        /// Registers one getter per attribute name. IDictionary.Add throws ArgumentException on a
        /// duplicate key, so each name here must not already be present.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // Each lambda casts with as; if it is invoked on an object that is not a Result, the
            // cast yields null and the property access throws NullReferenceException.
            dict.Add("Id", me => (me as Result).Id);
            dict.Add("InsertUser", me => (me as Result).InsertUser);
            dict.Add("InsertDate", me => (me as Result).InsertDate);
            dict.Add("UpdateUser", me => (me as Result).UpdateUser);
            dict.Add("UpdateDate", me => (me as Result).UpdateDate);
            dict.Add("Name", me => (me as Result).Name);
            dict.Add("ResultType", me => (me as Result).ResultType);
            dict.Add("HasSpotReport", me => (me as Result).HasSpotReport);
            dict.Add("Description", me => (me as Result).Description);
            dict.Add("Comments", me => (me as Result).Comments);
            dict.Add("StartTime", me => (me as Result).StartTime);
            dict.Add("EndTime", me => (me as Result).EndTime);
            dict.Add("ContentType", me => (me as Result).ContentType);
            dict.Add("BulkData", me => (me as Result).BulkData);
            dict.Add("TaskExecution", me => (me as Result).TaskExecution);
            dict.Add("ResultItems", me => (me as Result).ResultItems);
            dict.Add("InvolvedEntities", me => ((me as Result).InvolvedEntities));
            // The guard keeps a DurableId getter that is already registered instead of failing on
            // a duplicate key.
            if (!dict.ContainsKey("DurableId"))
            {
                // DurableId is read through the OdtDomainObjectBase cast rather than as a Result
                // member.
                dict.Add("DurableId", me => ((OdtDomainObjectBase)(me as Result)).DurableId);
            }
        }

        protected override void OnUncache()
        {
            // Base cleanup runs first, then both cached collection fields are set to null.
            base.OnUncache();
            m_ResultItems = null;
            m_InvolvedEntities = null;
        }

        /// <summary>
        /// Uses the indexer, so a setter already registered under the same name is overwritten
        /// rather than rejected. BulkData, ResultItems, InvolvedEntities and DurableId get no
        /// setter, so they cannot be written by name.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // Unboxing needs the exact type: a boxed int works, but a boxed long such as 5L throws
            // InvalidCastException here.
            dict["Id"] = (me, value) =>
                {
                    (me as Result).Id = (int)value;
                };
            dict["InsertUser"] = (me, value) =>
                {
                    (me as Result).InsertUser = (string)value;
                };
            // The DateTime setters also unbox, so value must be a boxed DateTime, not a date
            // string.
            dict["InsertDate"] = (me, value) =>
                {
                    (me as Result).InsertDate = (DateTime)value;
                };
            dict["UpdateUser"] = (me, value) =>
                {
                    (me as Result).UpdateUser = (string)value;
                };
            dict["UpdateDate"] = (me, value) =>
                {
                    (me as Result).UpdateDate = (DateTime)value;
                };
            dict["Name"] = (me, value) =>
                {
                    (me as Result).Name = (string)value;
                };
            dict["ResultType"] = (me, value) =>
                {
                    (me as Result).ResultType = (string)value;
                };
            dict["HasSpotReport"] = (me, value) =>
                {
                    (me as Result).HasSpotReport = (bool)value;
                };
            dict["Description"] = (me, value) =>
                {
                    (me as Result).Description = (string)value;
                };
            dict["Comments"] = (me, value) =>
                {
                    (me as Result).Comments = (string)value;
                };
            dict["StartTime"] = (me, value) =>
                {
                    (me as Result).StartTime = (DateTime)value;
                };
            dict["EndTime"] = (me, value) =>
                {
                    (me as Result).EndTime = (DateTime)value;
                };
            dict["ContentType"] = (me, value) =>
                {
                    (me as Result).ContentType = (string)value;
                };
            // A plain cast, so value must already be a TaskExecution facade; the property setter
            // then converts it to its implementation.
            dict["TaskExecution"] = (me, value) =>
                {
                    (me as Result).TaskExecution = (TaskExecution)value;
                };
        }

        #region Equals / GetHashCode

        /// <summary>
        /// Returns false for any non-null argument that is not a Result. A null argument falls
        /// through to this == null, which the operator helper decides.
        /// </summary>
        public override bool Equals(object o)
        {
            Result result = o as Result;
            if (o != null && (object)result == null)
                return false;

            return this == result;
        }

        public override int GetHashCode()
        {
            // The hash comes only from DurableId, so two Results with the same DurableId hash
            // alike whatever their other attributes.
            return this.DurableId.GetHashCode();
        }

        #endregion

        #region Codegen Class Body

        /// <summary>
        /// Creation arguments that carry only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ResultCreateArgs : global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            private string m_Name;
            /// <summary>
            /// The property uses a lowercase name while its backing field is m_Name; both refer to
            /// the same value.
            /// </summary>
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }

            public ResultCreateArgs()
            {
            }
        }

        /// <summary>
        /// Cached collection field, reset to null by OnUncache.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<InvolvedEntity> m_InvolvedEntities;
        /// <summary>
        /// Reads the involved-entity collection directly from the implementation, holding
        /// implementation items rather than facades.
        /// </summary>
        private IDomainObjectCollection<IImplInvolvedEntity> InvolvedEntities_Real_Get()
        {
            return this.Impl.InvolvedEntities;
        }

        /// <summary>
        /// Cached collection field, reset to null by OnUncache.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<DataItem> m_ResultItems;
        /// <summary>
        /// Reads the result-item collection directly from the implementation, holding IImplDataItem
        /// entries rather than DataItem facades.
        /// </summary>
        private IDomainObjectCollection<IImplDataItem> ResultItems_Real_Get()
        {
            return this.Impl.ResultItems;
        }
        #endregion
    }
}

/*
 * Wraps an implementation object behind a facade whose properties forward every read to that
 * object, cast to IImplDataItem, and pass every write through a Util.WriteAccess check first.
 * Related domain objects such as Result are converted between facade and implementation forms by
 * the host admin reached through FacadeAccessor. GetAttributeValue and SetAttributeValue fill
 * dictionaries of lambdas keyed by qualified attribute names, so generic code can read and write
 * each property by string. Equality is delegated to a shared helper on OdtDomainObjectBase, and
 * the hash comes from DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System.ComponentModel;
    using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

    [Serializable, Description(DataItem.DescriptionDocString), ExcludeFromCodeCoverage]
    public abstract partial class DataItem : OdtDictionaryBase, IDomainObject, INuIdentifiable, IDataItem
    {
        /// <summary>
        /// Same as the two-argument constructor but hands the base a null accessor, for callers
        /// that have only the implementation.
        /// </summary>
        internal DataItem(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal DataItem(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Re-reads and casts Implementation on every access, so a replacement assigned through
        /// IDomainObject.Implementation takes effect on the next property call; an implementation
        /// that is not an IImplDataItem makes the cast throw InvalidCastException.
        /// </summary>
        private IImplDataItem Impl
        {
            get
            {
                return (IImplDataItem)Implementation;
            }
        }

        IFacadeAccessor IDomainObject.FacadeAccessor
        {
            get
            {
                return FacadeAccessor;
            }
        }

        /// <summary>
        /// Explicit interface member that lets code holding an IDomainObject swap the backing
        /// implementation without a public setter on the class.
        /// </summary>
        IDomainObjectImpl IDomainObject.Implementation
        {
            get
            {
                return Implementation;
            }
            set
            {
                Implementation = value;
            }
        }

        /// <summary>
        /// Asks the host admin to convert a null implementation into a DataItem facade, the same
        /// conversion Result uses for a real one.
        /// </summary>
        private DataItem NullDataItem
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<DataItem>(null);
            }
        }

        /// <summary>
        /// Lets callers find, without an instance, the implementation interface that Implementation
        /// must satisfy for Impl's cast to succeed.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplDataItem);
            }
        }

        [Description(DataItem.DescriptionDocString)]
        public string Description
        {
            get
            {
                return this.Impl.Description;
            }
            
            set
            {
                // Runs before the assignment, so if the write-access check throws, the
                // implementation keeps its old value; every setter in this class follows the same
                // order.
                Util.WriteAccess(this);
                this.Impl.Description = value;
            }
        }

        /// <summary>
        /// Unique identifier for this entity. 
        /// </summary>
        [Description("Unique identifier for this entity.")]
        [UnitMeasurement("No_Unit")]
        public int Id
        {
            get
            {
                return this.Impl.Id;
            }
            
            set
            {
                Util.WriteAccess(this);
                this.Impl.Id = value;
            }
        }

        [Description("Index")]
        public int Index
        {
            get
            {
                return this.Impl.Index;
            }
            
            set
            {
                Util.WriteAccess(this);
                this.Impl.Index = value;
            }
        }

        /// <summary>
        /// Date the entity was created in the repository
        /// </summary>
        [Description("Date the entity was created in the repository")]
        [UnitMeasurement("NA")]
        public DateTime InsertDate
        {
            get
            {
                return this.Impl.InsertDate;
            }
            
            set
            {
                Util.WriteAccess(this);
                this.Impl.InsertDate = value;
            }
        }

        /// <summary>
        /// The name of the user responsible for the creation of this entity in the repository.
        /// </summary>
        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        [UnitMeasurement("NA")]
        public string InsertUser
        {
            get
            {
                return this.Impl.InsertUser;
            }
            
            set
            {
                Util.WriteAccess(this);
                this.Impl.InsertUser = value;
            }
        }

        [Description(DataItem.ItemTypeDocString)]
        public string ItemType
        {
            get
            {
                return this.Impl.ItemType;
            }
            
            set
            {
                Util.WriteAccess(this);
                this.Impl.ItemType = value;
            }
        }

        [Description("Name")]
        public string Name
        {
            get
            {
                return this.Impl.Name;
            }
            
            set
            {
                Util.WriteAccess(this);
                this.Impl.Name = value;
            }
        }

        [Description(DataItem.ResultDocString)]
        public Result Result
        {
            get
            {
                // Result is stored as an implementation object, and the host admin wraps it in a
                // Result facade on each read.
                return FacadeAccessor.Host.Admin.ToFacade<Result>(this.Impl.Result);
            }
            
            set
            {
                Util.WriteAccess(this);
                // Unwraps the facade to its implementation before storing; the IImplResult cast
                // throws if the admin returns another implementation type.
                this.Impl.Result = (IImplResult)FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Date of the most-recent modification to the entity.
        /// </summary>
        [Description("Date of the most-recent modification to the entity.")]
        [UnitMeasurement("NA")]
        public DateTime UpdateDate
        {
            get
            {
                return this.Impl.UpdateDate;
            }
            
            set
            {
                Util.WriteAccess(this);
                this.Impl.UpdateDate = value;
            }
        }

        /// <summary>
        /// The name of the user responsible for the last modification to this entity.
        /// </summary>
        [Description("The name of the user responsible for the last modification to this entity.")]
        [UnitMeasurement("NA")]
        public string UpdateUser
        {
            get
            {
                return this.Impl.UpdateUser;
            }
            
            set
            {
                Util.WriteAccess(this);
                this.Impl.UpdateUser = value;
            }
        }

        /// <summary>
        /// Registers one getter per property under its qualified attribute name; Add throws
        /// ArgumentException if a key is already present, so this cannot run twice on the same
        /// dictionary.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // Each lambda casts its argument with as, so an object that is not a DataItem becomes
            // null and the property access throws NullReferenceException.
            dict.Add("Npe.Imp.DataGathering.DataItem.Id", me => (me as DataItem).Id);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.InsertUser", me => (me as DataItem).InsertUser);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.InsertDate", me => (me as DataItem).InsertDate);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.UpdateUser", me => (me as DataItem).UpdateUser);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.UpdateDate", me => (me as DataItem).UpdateDate);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.Name", me => (me as DataItem).Name);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.Index", me => (me as DataItem).Index);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.Description", me => (me as DataItem).Description);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.ItemType", me => (me as DataItem).ItemType);
            dict.Add(@"Npe.Imp.DataGathering.DataItem.Result", me => (me as DataItem).Result);            
        }
        
        protected override void OnUncache()
        {
            base.OnUncache();
        }
        
        /// <summary>
        /// Unlike GetAttributeValue, assignment through the indexer replaces an existing entry
        /// instead of throwing.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // The value casts are strict unboxing: Id needs a boxed int, so a boxed 5L throws
            // InvalidCastException and a null throws NullReferenceException; each setter then runs
            // the property's write-access check.
            dict["Npe.Imp.DataGathering.DataItem.Id"] = (me, value) => {(me as DataItem).Id = (int)value;};
            dict["Npe.Imp.DataGathering.DataItem.InsertUser"] = (me, value) => {(me as DataItem).InsertUser = (string)value;};
            dict["Npe.Imp.DataGathering.DataItem.InsertDate"] = (me, value) => {(me as DataItem).InsertDate = (DateTime)value;};
            dict["Npe.Imp.DataGathering.DataItem.UpdateUser"] = (me, value) => {(me as DataItem).UpdateUser = (string)value;};
            dict["Npe.Imp.DataGathering.DataItem.UpdateDate"] = (me, value) => {(me as DataItem).UpdateDate = (DateTime)value;};
            dict["Npe.Imp.DataGathering.DataItem.Name"] = (me, value) => {(me as DataItem).Name = (string)value;};
            dict["Npe.Imp.DataGathering.DataItem.Index"] = (me, value) => {(me as DataItem).Index = (int)value;};
            dict["Npe.Imp.DataGathering.DataItem.Description"] = (me, value) => {(me as DataItem).Description = (string)value;};
            dict["Npe.Imp.DataGathering.DataItem.ItemType"] = (me, value) => {(me as DataItem).ItemType = (string)value;};
            // A null value passes the reference cast and reaches the host admin's ToImpl as a null
            // facade.
            dict["Npe.Imp.DataGathering.DataItem.Result"] = (me, value) => {(me as DataItem).Result = (Result)value;};
        }
        /// <summary>
        /// Returns false at once for a non-null object of another type; anything else, including
        /// null, is decided by the == operator.
        /// </summary>
        public override bool Equals(object o)
        {
            var dataItem = o as DataItem;
            if(o != null && (object)dataItem == null)
            {
                return false;
            }
            return this == dataItem;
        }
        /// <summary>
        /// The hash comes only from DurableId; none of the property values above take part in it.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
        public static bool operator !=(DataItem dataItem1, DataItem dataItem2)
        {
            return !(dataItem1 == dataItem2);
        }
        /// <summary>
        /// Both operators route through OdtDomainObjectBase.OperatorEqualEqualHelper, null cases
        /// included, and != is its negation, so the two cannot disagree.
        /// </summary>
        public static bool operator ==(DataItem dataItem1, DataItem dataItem2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(dataItem1, dataItem2);
        }
    }
}
